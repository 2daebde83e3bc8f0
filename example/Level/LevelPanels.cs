/*
 * Builds the panel templates that MGUIPanelLoader copies during a level and hangs each on the
 * loader's matching field. Each panel goes through Panel<T>, which wraps Kit.Prefab, adds the
 * panel component, lays out the named buttons with ButtonID equal to their index, then runs a
 * per-panel callback that adds numbers and pictures or moves buttons. BuilderPanel, HousePanel,
 * FactoryPanel and TradingPanel add their own helpers (Needs, GoodsIcon, Slots) on top of that.
 * goodsNames, read once from the Goods enum, names the goods meshes and buttons, so goods art
 * follows the enum's order.
 */
using System;
using UnityEngine;

namespace Example {
	// The panel prefabs of MGUIPanelLoader (the in-game menu's options panel is the menu scene's). A panel opens in front of
	// the camera; its button 0 closes it (top right), the others stand in a row below the middle. Questions, the
	// menu and messages open nearer to the camera than the building panels, so their buttons are on top.
	static partial class LevelScene {
		/// <summary>
		/// Read once when the class initialises, in the order of the Goods enum's values, so
		/// Meshes(goodsNames)[i] is the picture of goods i; Needs reads its first 22 entries and
		/// TradingPanel its first 21, so the enum must have at least that many names.
		/// </summary>
		static readonly string[] goodsNames = Enum.GetNames(typeof(Goods));

		/// <summary>
		/// The order of the assignments matters only for the menu tagging near the end, which reads
		/// panels built earlier.
		/// </summary>
		static void BuildPanels(MGUIPanelLoader pl) {
			// The builder panels follow the order of the HUD's BuildBasic, BuildServices and
			// BuildSpecial buttons.
			pl.prefDownPanel = new GameObject[] {
				BuilderPanel<PanelBuilderBasicObjects>("PanelBasic", basicButtons),
				BuilderPanel<PanelBuilderInfrastructurePanel>("PanelServices", serviceButtons),
				BuilderPanel<PanelBuilderSpecialBuildings>("PanelSpecial", specialButtons)
			};
			pl.prefHousePanel = HousePanel();
			pl.prefPanelBuildingFactory = FactoryPanel();
			// With four buttons, the default row puts the three stages at x -3, 0 and 3; the price
			// lines take two colours, which gives 20 digit meshes whose second ten are the red
			// ones of Kit.Digits.
			pl.prefPanelBuildingGrand = Panel<PanelBuildingGrand>("PanelGrand", new[] { "GrandClose", "GrandStage1", "GrandStage2", "GrandStage3" }, (go, p) => {
				p.meshs = Meshes("Stage1", "Stage2", "Stage3", "StageDone", "StageLocked");
				p.numberPriceGold = Kit.Number("GrandGold", go.transform, new Vector3(-2f, 0f, 0f), 2);
				p.numberPriceStone = Kit.Number("GrandStone", go.transform, new Vector3(2f, 0f, 0f), 2);
				p.prefPointer = pointer;
			});
			pl.prefPanelQuestionRemove = Panel<PanelQuestionRemove>("PanelRemove", Question("Remove"), (go, p) => {
				p.text = Kit.Visual("RemoveText", go.transform, new Vector3(0f, 1f, 0f), true).GetComponent<MeshFilter>();
				p.meshWarehouse = Kit.Mesh("RemoveWarehouseText");
				p.meshBuildingTrading = Kit.Mesh("RemoveTradingText");
				p.prefPointer = pointer;
			});
			// One picture per PanelAttention.Attention name, all created hidden at the same spot.
			pl.prefPanelAttention = Panel<PanelAttention>("PanelAttention", new[] { "AttentionClose", "AttentionOk" },
				(go, p) => p.attentions = Array.ConvertAll(Enum.GetNames(typeof(PanelAttention.Attention)), n => Kit.Visual(n, go.transform, new Vector3(0f, 1f, 0f), false)));
			// The options panel is built inside the menu's callback and kept only on PanelMenu,
			// which is where the tagging below finds it.
			pl.prefPanelMenu = Panel<PanelMenu>("PanelMenu", new[] { "PauseClose", "PauseContinue", "PauseReset", "PauseOptions", "PauseToMenu", "PauseQuit" },
				(go, p) => p.prefPanelOptions = Scenes.OptionsPanel());
			pl.prefPanelBuildCancel = Panel<PanelBuildCancel>("PanelCancel", new[] { "BuildCancel" }, (go, p) => {
				// The lone cancel button leaves the default top-right corner for the bottom HUD
				// row at y -11, with its picture and caption to its left; the three pictures and
				// both captions start hidden, stacked in the same places.
				p.buttons[0].transform.localPosition = new Vector3(6f, -11f, 0f);
				p.pictCity = Kit.Visual("PictBuild", go.transform, new Vector3(4.5f, -11f, 0f), false);
				p.pictRoad = Kit.Visual("PictRoad", go.transform, new Vector3(4.5f, -11f, 0f), false);
				p.pictDel = Kit.Visual("PictDemolish", go.transform, new Vector3(4.5f, -11f, 0f), false);
				p.nameBuild = Kit.Visual("TextBuild", go.transform, new Vector3(3f, -11f, 0f), false);
				p.nameDel = Kit.Visual("TextDemolish", go.transform, new Vector3(3f, -11f, 0f), false);
			});
			pl.prefPanelQuestionStopGoods = Panel<PanelQuestionStopGoods>("PanelStopGoods", Question("StopGoods"), null);
			pl.prefPanelTrading = TradingPanel();
			// Buy is button 0 and would otherwise land on the close corner, so the callback swaps
			// the places; ButtonID stays the index, so Buy is 0, Sell 1 and close 2.
			pl.prefPanelSaleOrBuy = Panel<PanelSaleOrBuy>("PanelSaleOrBuy", new[] { "TradeBuy", "TradeSell", "TradeChoiceClose" }, (go, p) => {
				p.buttons[0].transform.localPosition = new Vector3(-1.5f, 0f, 0f);
				p.buttons[1].transform.localPosition = new Vector3(1.5f, 0f, 0f);
				p.buttons[2].transform.localPosition = new Vector3(5f, 3.5f, 0f);
			});
			pl.prefPanelListTraders = Panel<PanelListTraders>("PanelTraders", new[] { "TradersClose" }, (go, p) => {
				// Six trader buttons from x -3.75, 1.5 apart, whose ButtonID is their index 0..5
				// in butTrading.
				p.butTrading = Kit.Buttons("Trader", go.transform, new Vector3(-3.75f, 0f, 0f), 6);
				foreach (MGUIButton b in p.butTrading) {
					b.blockButton = true;
				}
				p.meshCaravan = Kit.Mesh("Caravan");
				p.meshShip = Kit.Mesh("Ship");
				p.meshGoCaravan = Kit.Mesh("CaravanAway");
				p.meshGoShip = Kit.Mesh("ShipAway");
			});
			pl.prefPanelQuestionExitToMenu = Panel<PanelQuestionExitToMenu>("PanelToMenu", Question("ToMenu"), null);
			pl.prefPanelQuestionResetGame = Panel<PanelQuestionResetGame>("PanelReset", Question("Reset"), null);
			pl.prefPanelQuestionExitGame = Panel<PanelQuestionExitGame>("PanelQuit", Question("Quit"), null);
			// the pause menu, its questions and its options answer in a tutorial step that waits for one button, as Menu does
			GameObject options = pl.prefPanelMenu.GetComponent<PanelMenu>().prefPanelOptions;
			// This runs after the menu, its options and the three questions exist; the Mission and
			// Load questions, built afterwards, are not in this list.
			foreach (GameObject go in new[] { pl.prefPanelMenu, options, pl.prefPanelQuestionExitToMenu, pl.prefPanelQuestionResetGame, pl.prefPanelQuestionExitGame }) {
				foreach (MGUIButton b in go.GetComponentsInChildren<MGUIButton>()) {
					b.myTag = "Menu";
				}
			}
			pl.prefPanelQuestionMission = Panel<PanelQuestionMission>("PanelMission", Question("Mission"), null);
			pl.prefPanelQuestionLoad = Panel<PanelQuestionLoad>("PanelLoad", Question("Load"), null);
			// FinalNext moves to the bottom middle, with its caption in front of it at z -0.1 and
			// the won picture behind the panel's middle at z 0.1.
			pl.prefPanelFinal = Panel<PanelFinal>("PanelFinal", new[] { "FinalNext" }, (go, p) => {
				p.buttons[0].transform.localPosition = new Vector3(0f, -2.5f, 0f);
				p.prefRoseCreator = rose;
				p.pan = Kit.Visual("LevelWon", go.transform, new Vector3(0f, 1f, 0.1f), true);
				p.but = Kit.Visual("FinalNextText", go.transform, new Vector3(0f, -2.5f, -0.1f), true);
			});
			// With no button names, Panel<T> makes an empty buttons array; the callback only adds
			// the text visual.
			pl.prefPanelHelpPrefect = Panel<PanelHelpPrefect>("PanelHelpPrefect", new string[0], (go, p) => Kit.Visual("HelpPrefectText", go.transform, Vector3.zero, true));
		}

		// the close button and the yes/no buttons of a question
		static string[] Question(string name) {
			// The index decides the ButtonID: close 0, yes 1, no 2. With three buttons, the row
			// formula in Panel<T> puts yes at x -1.5 and no at x 1.5.
			return new[] { name + "Close", name + "Yes", name + "No" };
		}

		/// <summary>
		/// Makes a fresh blank mesh per name, in the given order; a string[] argument is passed as
		/// the params array itself.
		/// </summary>
		static Mesh[] Meshes(params string[] names) {
			return Array.ConvertAll(names, Kit.Mesh);
		}

		/// <summary>
		/// The result is a template from Kit.Prefab; the panel types checked below stay at PANEL_Z,
		/// while the rest move one unit nearer the camera.
		/// </summary>
		static GameObject Panel<T>(string name, string[] buttons, Action<GameObject, T> build) where T : MGUIPanel {
			return Kit.Prefab(name, go => {
				T p = go.AddComponent<T>();
				if (!(p is PanelBuilder || p is PanelBuilding || p is PanelHome || p is PanelBuildingGrand || p is PanelTrading || p is PanelBuildCancel)) {
					go.transform.localPosition = new Vector3(0f, 0f, Kit.PANEL_Z - 1f);
				}
				// These are set before the callback so that a build can replace them, as the
				// factory does with elements and several panels do by moving buttons[i].
				p.elements = new MGUIElement[0];
				p.buttons = new MGUIButton[buttons.Length];
				for (int i = 0; i < buttons.Length; i++) {
					// Button 0 goes top right, and the rest are centred on x 0, three apart: with
					// six buttons (the pause menu), i = 1..5 gives x -6, -3, 0, 3 and 6.
					Vector3 at = i == 0 ? new Vector3(5f, 3.5f, 0f) : new Vector3(3f * (i - 1) - 1.5f * (buttons.Length - 2), -2.5f, 0f);
					p.buttons[i] = Kit.Button(buttons[i], go.transform, at, i);
				}
				if (build != null) {
					build(go, p);
				}
			});
		}

		// a builder panel: one button a structure prefab (a row of 6), its info shown on hover, the price below
		static GameObject BuilderPanel<T>(string name, string[] buttons) where T : PanelBuilder {
			// Panel<T> gets only the close button; the structure buttons live in buildButtons,
			// each with ButtonID equal to its index.
			return Panel<T>(name, new[] { name + "Close" }, (go, p) => {
				p.buildButtons = new PanelButtonBuilder[buttons.Length];
				for (int i = 0; i < buttons.Length; i++) {
					// Six to a row 1.5 apart, with rows 1.5 down: i = 7 gives x -2.25, y 0.5.
					Vector3 at = new Vector3(-3.75f + 1.5f * (i % 6), 2f - 1.5f * (i / 6), 0f);
					PanelButtonBuilder b = Kit.Button<PanelButtonBuilder>("Build" + buttons[i], go.transform, at, i);
					b.prefBuild = Prefab(buttons[i]);
					// Subtracting the button's own spot puts every info panel at the panel's (0,
					// -3.5), because Kit.Obj gives the button scale one and no rotation.
					b.infoPanel = Kit.Visual<MGUIElement>("Info" + buttons[i], b.transform, new Vector3(0f, -3.5f, 0f) - at, true);
					// This is true only for the first two buttons of the special panel.
					b.notStandartProcesBuild = typeof(T) == typeof(PanelBuilderSpecialBuildings) && i < 2;
					p.buildButtons[i] = b;
				}
				p.numberPriceGold = Kit.Number(name + "Price", go.transform, new Vector3(0f, -2.5f, 0f), 2);
				// The no-price picture sits at the price line's spot, just behind it at z 0.1.
				p.infoClose = Kit.Visual(name + "NoPrice", go.transform, new Vector3(0f, -2.5f, 0.1f), true);
			});
		}

		static GameObject HousePanel() {
			return Panel<PanelHome>("PanelHouse", new[] { "HouseClose" }, (go, p) => {
				p.nummberGold = Kit.Number("HouseTax", go.transform, new Vector3(-3f, 2.5f, 0f), 1);
				p.nummberPeople = Kit.Number("HousePeople", go.transform, new Vector3(0f, 2.5f, 0f), 1);
				p.info = Kit.Visual("HouseStatus", go.transform, new Vector3(0f, 1.5f, 0f), true).GetComponent<MeshFilter>();
				// infoMesh holds 0 Rising, 1 Falling, 2..17 House0..House15 and 18 TopLevel.
				p.infoMesh = new Mesh[19];
				p.infoMesh[0] = Kit.Mesh("Rising");
				p.infoMesh[1] = Kit.Mesh("Falling");
				p.infoMesh[18] = Kit.Mesh("TopLevel");
				p.nomberLevelMeshes = new Mesh[15];
				// Sixteen passes fill the house meshes, while the level meshes stop at 15, so the
				// pass i = 15 writes only infoMesh[17].
				for (int i = 0; i < 16; i++) {
					p.infoMesh[2 + i] = Kit.Mesh("House" + i);
					if (i < 15) {
						p.nomberLevelMeshes[i] = Kit.Mesh("Level" + (i + 1));
					}
				}
				p.lineRed = Kit.Visual("LineFalling", go.transform, new Vector3(0f, 1f, 0f), false).transform;
				p.lineGreen = Kit.Visual("LineRising", go.transform, new Vector3(0f, 1f, 0f), false).transform;
				p.nomberLevel = Kit.Visual("HouseLevel", go.transform, new Vector3(3f, 2.5f, 0f), true).GetComponent<MeshFilter>();
				// 22 goods icons fill two rows of 11 from y 0; the 17 services start two units
				// down at y -2, as 11 and then 6.
				p.goodsPosition = Needs(go, "Need", goodsNames, 22, 0f);
				p.infrastructurePosition = Needs(go, "Need", new[] { "Well", "Reservoir", "Market", "Physician", "Hospital", "School", "Bath", "Inn",
					"Academy", "Circus", "Theater", "Forum", "SmallKallizii", "Garden", "Grand", "Road2", "Road3" }, 17, -2f);
				p.prefPointer = pointer;
			});
		}

		// the house panel's needs: icons that blink red while missing
		static PanelButtonHome[] Needs(GameObject go, string prefix, string[] names, int count, float y) {
			PanelButtonHome[] list = new PanelButtonHome[count];
			for (int i = 0; i < count; i++) {
				// Eleven to a row, one unit apart: i = 13 sits at x -3.5, one unit below y.
				list[i] = Kit.Button<PanelButtonHome>(prefix + names[i], go.transform, new Vector3(-5.5f + (i % 11), y - (i / 11), 0f), i);
				// Each need gets its own red mesh, named after the need with Missing appended.
				list[i].redMesh = Kit.Mesh(names[i] + "Missing");
			}
			return list;
		}

		static GameObject FactoryPanel() {
			return Panel<PanelBuildingFactory>("PanelFactory", new[] { "FactoryClose", "FactoryOk" }, (go, p) => {
				// Ok moves below the middle, and the two status elements replace the empty
				// elements array set by Panel<T>.
				p.buttons[1].transform.localPosition = new Vector3(0f, -3f, 0f);
				p.elements = new MGUIElement[] {
					Kit.Visual<MGUIElement>("FactoryWorking", go.transform, new Vector3(0f, 2.5f, 0f), false),
					Kit.Visual<MGUIElement>("FactoryStopped", go.transform, new Vector3(0f, 2.5f, 0f), false)
				};
				p.textMessage = Meshes("NoJobs", "NoGoods", "FullWarehouse", "NoRoad", "NoPathToWarehouse");
				p.textLine = new Transform[5];
				// Five lines half a unit apart, at y 1.5, 1, 0.5, 0 and -0.5, as many as the
				// messages above.
				for (int i = 0; i < 5; i++) {
					p.textLine[i] = Kit.Visual("FactoryLine" + i, go.transform, new Vector3(-2f, 1.5f - 0.5f * i, 0f), false).transform;
				}
				p.numbers = new MGUINumberCollectionLine[] {
					Kit.Number("FactoryMakes", go.transform, new Vector3(3f, 1f, 0f), 1),
					Kit.Number("FactoryUses1", go.transform, new Vector3(3f, 0f, 0f), 1),
					Kit.Number("FactoryUses2", go.transform, new Vector3(3f, -1f, 0f), 1)
				};
				// One description element is shared by all five icons.
				MGUIDescriptionElement info = Kit.Visual<MGUIDescriptionElement>("FactoryGoodsInfo", go.transform, new Vector3(0f, -2f, 0f), false);
				p.icons = new PanelIcoGoodsCollect[5];
				for (int i = 0; i < 5; i++) {
					p.icons[i] = GoodsIcon("FactoryGoods" + i, go.transform, new Vector3(1.5f, 1f - 0.75f * i, 0f), info);
				}
				p.prefPointer = pointer;
			});
		}

		// a goods picture with its description on hover
		static PanelIcoGoodsCollect GoodsIcon(string name, Transform parent, Vector3 at, MGUIDescriptionElement info) {
			// A button with ButtonID 0 that also carries the icon component; each call builds its
			// own set of goods and description meshes.
			PanelIcoGoodsCollect icon = Kit.Button(name, parent, at, 0).gameObject.AddComponent<PanelIcoGoodsCollect>();
			icon.meshGoods = Meshes(goodsNames);
			icon.meshDescription = Kit.Meshes("GoodsInfo", 22);
			icon.description = info;
			return icon;
		}

		static GameObject TradingPanel() {
			return Panel<PanelTrading>("PanelTrading", new[] { "TradeClose", "TradeCancel", "TradeOk" }, (go, p) => {
				p.meshesGoods = Meshes(goodsNames);
				p.namePanelBuying = Kit.Visual("TitleBuy", go.transform, new Vector3(0f, 3.5f, 0f), false);
				p.namePanelTrading = Kit.Visual("TitleSell", go.transform, new Vector3(0f, 3.5f, 0f), false);
				p.blockBoxForCaravan = Kit.Visual("CaravanLoad", go.transform, new Vector3(0f, -1.5f, 0.1f), false);
				p.blockBoxForShip = Kit.Visual("ShipLoad", go.transform, new Vector3(0f, -1.5f, 0.1f), false);
				p.panelSheep = Kit.Visual("ShipPanel", go.transform, new Vector3(0f, 3f, 0.1f), false);
				p.blockForCaravan = Slots(go, "CaravanSlot", 3);
				p.blockForShip = Slots(go, "ShipSlot", 5);
				p.buttonGoods = new MGUIButton[21];
				// Seven columns 1.5 apart from x -5, with rows one unit down from y 2.5, and
				// ButtonID equal to the goods index; for example, i = 8 sits at x -3.5, y 1.5.
				for (int i = 0; i < 21; i++) {
					p.buttonGoods[i] = Kit.Button("Trade" + goodsNames[i], go.transform, new Vector3(-5f + (i % 7) * 1.5f, 2.5f - (i / 7), 0f), i);
				}
				p.prefSheep = ship;
				p.numPrice = Kit.Number("TradePrice", go.transform, new Vector3(-3f, -0.5f, 0f), 2);
				p.numCost = Kit.Number("TradeCost", go.transform, new Vector3(2f, -0.5f, 0f), 2);
			});
		}

		static MeshFilter[] Slots(GameObject go, string name, int count) {
			// Kit.Visuals spaces the hidden slots 0.1 apart in x from (-2, -1.5), and only their
			// MeshFilters are kept.
			return Array.ConvertAll(Kit.Visuals(name, go.transform, new Vector3(-2f, -1.5f, 0f), count, false), r => r.GetComponent<MeshFilter>());
		}
	}
}
