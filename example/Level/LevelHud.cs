using System;
using UnityEngine;

namespace Example {
	// The level's HUD on the screen's edges (camera-local; at the nearest zoom the screen spans x -16..16,
	// y -12..12), the level's intro panel and the tutorial of level 1.
	//   top:    Gold (number), Capacity0..4 (warehouse fill), Save, Load, AttentionUp (fire/bandit alarm), Minus, Plus, Menu
	//           (the HUD moves while the camera zooms: wait a moment after Minus/Plus before the next click)
	//   left:   the warehouse's goods, one a row (Goods(Wheat) with its number Amount(Wheat)); click one to stop/resume it
	//   right:  TaxHud (number Tax), ArmyHud (numbers Army, ArmyMax), the missions (Mission(Clone): MissionSend,
	//           numbers MissionAmount, MissionHouses, MissionHousesNeeded)
	//   bottom: BuildBasic, BuildServices, BuildSpecial (the three builder panels), Road, Demolish, Trade;
	//           while building or demolishing the cancel panel's BuildCancel stands right of them
	static partial class LevelScene {
		static void Hud(Camera cam) {
			Transform screen = cam.transform;
			PanelScreenBuilder builder = Kit.Add<PanelScreenBuilder>("BuilderHud", screen, Kit.At(0f, -11f));
			builder.buttons = new MGUIButton[] {
				Kit.Button("BuildBasic", builder.transform, new Vector3(-6f, 0f, 0f), 0),
				Kit.Button("BuildServices", builder.transform, new Vector3(-4.5f, 0f, 0f), 1),
				Kit.Button("BuildSpecial", builder.transform, new Vector3(-3f, 0f, 0f), 2),
				Kit.Button("Trade", builder.transform, new Vector3(1.5f, 0f, 0f), 3)
			};
			builder.road = Kit.Button("Road", builder.transform, new Vector3(-1.5f, 0f, 0f), 0);
			builder.distroy = Kit.Button("Demolish", builder.transform, Vector3.zero, 0);
			builder.prefBuildRoad = prefabs[(int)Structures.Road1];

			MenuButtons menu = Kit.Add<MenuButtons>("MenuHud", screen, Kit.At(13f, 11f));
			menu.buttons = new MGUIButton[] {
				Kit.Button("Menu", menu.transform, Vector3.zero, 0),
				Kit.Button("Minus", menu.transform, new Vector3(-3f, 0f, 0f), 1),
				Kit.Button("Plus", menu.transform, new Vector3(-1.5f, 0f, 0f), 2)
			};
			menu.buttons[0].myTag = "Menu";
			PanelSaveLoad saveLoad = Kit.Add<PanelSaveLoad>("SaveLoadHud", screen, Kit.At(-6f, 11f));
			saveLoad.buttons = new MGUIButton[] {
				Kit.Button("Save", saveLoad.transform, Vector3.zero, 0),
				Kit.Button("Load", saveLoad.transform, new Vector3(1.5f, 0f, 0f), 1)
			};
			Kit.Add<PanelScreenGold>("GoldHud", screen, Kit.At(-15f, 11f)).numberGold = Kit.Number("Gold", screen, Kit.At(-14f, 11f), 1);
			Warehouse(screen);
			PanelScreenTax tax = Counter<PanelScreenTax>("TaxHud", screen, Kit.At(15f, 7f));
			tax.line = Line("TaxLine", tax.transform);
			tax.number = Kit.Number("Tax", tax.transform, new Vector3(-2.5f, 0f, 0f), 1);
			tax._render = (MeshRenderer)tax.renderer;
			PanelScreenArmy army = Counter<PanelScreenArmy>("ArmyHud", screen, Kit.At(15f, 5.5f));
			army.line = Line("ArmyLine", army.transform);
			army.number = Kit.Number("Army", army.transform, new Vector3(-2.5f, 0f, 0f), 1);
			army.numberMax = Kit.Number("ArmyMax", army.transform, new Vector3(-2.5f, -0.6f, 0f), 1);
			army._render = (MeshRenderer)army.renderer;
			PanelScreenListMission missions = Kit.Add<PanelScreenListMission>("MissionsHud", screen, Kit.At(15f, 3.5f));
			missions.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			missions.prefMission = MissionPrefab();

			AttentionUp alarm = Kit.Add<AttentionUp>("AttentionUpHud", screen, Kit.At(0f, 11f));
			alarm.button = Kit.Button("AttentionUp", alarm.transform, Vector3.zero, 0);
			alarm.button.renderer.enabled = false;
			alarm.lineGo = alarm.button.gameObject;
			alarm.meshFire = Kit.Mesh("Fire");
			alarm.meshBandit = Kit.Mesh("Bandits");
			ClickPrefect prefect = Kit.Add<ClickPrefect>("ClickPrefect", screen, Kit.At(0f, 6f));
			prefect.panel = new Renderer[] { Kit.Visual("PrefectClicks", prefect.transform, Vector3.zero, false), Kit.Visual("PrefectLine", prefect.transform, new Vector3(0f, 0.5f, 0f), false) };
			prefect.line = prefect.panel[1].transform;

			PanelHello hello = Kit.Add<PanelHello>("Hello", screen, new Vector3(0f, 0f, Kit.PANEL_Z));
			hello.buttons = new MGUIButton[0];
			hello.elements = new MGUIElement[0];
			hello.levels = Kit.Visuals("Hello", hello.transform, Vector3.zero, 31, false);
			if (level == 1) {
				Tutorial(cam, builder.buttons[0], builder.road);
			}
		}

		// the goods of the warehouse: the HUD lays them out 0.07 apart (so it is scaled up) and fills Capacity0..4
		static void Warehouse(Transform screen) {
			PanelScreenWarehouse warehouse = Kit.Add<PanelScreenWarehouse>("WarehouseHud", screen, Kit.At(-15f, 9f));
			warehouse.transform.localScale = new Vector3(15f, 15f, 15f);
			warehouse.meshGoods = Meshes(goodsNames);
			warehouse.meshDescription = Kit.Meshes("GoodsInfo", 22);
			warehouse.warehouseCapacityRenderer = Array.ConvertAll(Kit.Visuals("Capacity", screen, Kit.At(-10.5f, 11f), 5, true), r => (MeshRenderer)r);
			warehouse.prefElement = Kit.Prefab("Goods", go => {
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
				Kit.Visual(go, true);
				go.AddComponent<BoxCollider>();
				go.AddComponent<MGUIButton>();
				PanelScreenGoodsElement element = go.AddComponent<PanelScreenGoodsElement>();
				element.numberLine = Kit.Number("Amount", go.transform, new Vector3(1.2f, 0f, 0f), 1);
				element.description = Kit.Visual<MGUIDescriptionElement>("GoodsInfo", go.transform, new Vector3(4f, 0f, 0f), false);
				element.stopCreate = Kit.Visual("GoodsStopped", go.transform, new Vector3(0f, 0f, -0.1f), false);
			});
		}

		// a HUD counter (tax, army): its picture with a collider, a progress line and numbers
		static T Counter<T>(string name, Transform screen, Vector3 at) where T : MonoBehaviour {
			GameObject go = Kit.Obj(name, screen, at);
			Kit.Visual(go, false);
			go.AddComponent<BoxCollider>();
			return go.AddComponent<T>();
		}

		static MGUILine Line(string name, Transform parent) {
			return Kit.Visual<MGUILine>(name, parent, new Vector3(0f, -0.6f, 0f), false);
		}

		// one mission of the list: its goal picture, numbers and the Send button (blocked until the goal is met)
		static GameObject MissionPrefab() {
			return Kit.Prefab("Mission", go => {
				PanelScreenMission m = go.AddComponent<PanelScreenMission>();
				Transform t = go.transform;
				MGUIDescriptionElement info = Kit.Visual<MGUIDescriptionElement>("MissionGoodsInfo", t, new Vector3(-4f, 0f, 0f), false);
				m.icoGoods = GoodsIcon("MissionGoods", t, new Vector3(-2f, 0f, 0f), info);
				m.icoHomes = new Renderer[15];
				for (int i = 0; i < 15; i++) {
					m.icoHomes[i] = Kit.Visual("MissionHomeLevel" + (i + 2), t, new Vector3(-2f, 0f, 0.1f), false);
				}
				m.missions = Array.ConvertAll(Enum.GetNames(typeof(PanelScreenMission.Mission)), n => Kit.Visual("Goal" + n, t, new Vector3(0f, 1f, 0f), false));
				m.endMission = Kit.Visual("MissionDone", t, new Vector3(0f, 0f, -0.1f), false);
				m.panelAmoundUpdate = Kit.Visual("MissionHousePanel", t, new Vector3(1f, 0f, 0.1f), false);
				m.panelBlank = Kit.Visual("MissionBlank", t, new Vector3(0f, 0f, 0.2f), false);
				m.buttonSend = Kit.Button("MissionSend", t, new Vector3(2.5f, -0.5f, 0f), 0);
				m.buttonSend.blockButton = true;
				m.buttonSend.renderer.enabled = false;
				m.houseMissions = new Mesh[30];
				for (int i = 0; i < 30; i++) {
					m.houseMissions[i] = Kit.Mesh("HouseMissionLevel" + (i + 1));
				}
				m.houseMission = Kit.Visual("MissionHouseText", t, new Vector3(0f, -1f, 0f), false).GetComponent<MeshFilter>();
				m.numGold = Kit.Number("MissionAmount", t, new Vector3(0f, 0f, 0f), 1);
				m.numUpdateTic = Kit.Number("MissionHouses", t, new Vector3(0f, 0f, 0f), 1);
				m.numUpdateTo = Kit.Number("MissionHousesNeeded", t, new Vector3(2f, 0f, 0f), 1);
				m.info = Kit.Add<HelpElementInfo>("MissionInfo", t, Vector3.zero);
				m.info.listInfo = Kit.Visuals("MissionInfo", m.info.transform, Vector3.zero, 24, false);
			});
		}

		// level 1's tutorial: a welcome text (any click goes on), open the basic buildings, build one, lay a road
		static void Tutorial(Camera cam, MGUIButton basic, MGUIButton road) {
			Scenes.Help(cam, ("HelpWelcome", s => s.showButtonNext = true),
				("HelpOpenBuildings", s => s.clickInButton = basic),
				("HelpChooseHouse", s => s.tipEvent = HelpElement.TipEvent.buidSelectBuilding),
				("HelpBuildRoad", s => {
					s.tipEvent = HelpElement.TipEvent.startBuidRoad;
					s.clickInButton = road;
				}));
		}
	}
}
