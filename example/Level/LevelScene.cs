using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example {
	// The level scenes "Level1".."Level30" and "Sandbox" (level 0) have one builder; the level number comes from
	// the scene's name (Scenes.GetNomberLevel). The map of every level, in cells X Z (`map X Z`); a structure stands
	// on its cell and the cells below and left of it (a 2x2 house on 49 52 covers X 48..49, Z 51..52):
	//   camera: looks at 50 50; the cells X 40..60, Z 40..60 are clear of the HUD at the start zoom.
	//   central road: X 50, Z 22..78 (Road1, notRemove, under "CentralRoad"); caravans and travellers come in at its
	//     ends 50 22 and 50 78. Houses and traders on X 48..49 (or X 51..52 east) touch it.
	//   free ground (earth None): X 40..49 west of the road; east of it the cells around the patches, e.g.
	//     X 51..59 at Z 48..49 and Z 54..55, X 51..55 at Z 40..43.
	//   earth patches, each touching the central road:  Ore X 51..54, Z 44..47 (quarry);
	//     FarmEarth X 51..56, Z 50..53 (farm, 3x2);  Forest X 51..54, Z 56..59 (lumberjack).
	//   harbour place: Harbor X 56..59, Z 40..43 (the 4x4 harbour on 59 43), by the Sea X 60..62, Z 30..70;
	//     ships sail along X 61 from Z 30 to Z 70 (SeaPath) and stop beside the harbour.
	public static partial class Scenes {
		static partial void RegisterLevels() {
			Engine.RegisterScene("Sandbox", LevelScene.Build);
			for (int i = 1; i <= 30; i++) {
				Engine.RegisterScene("Level" + i, LevelScene.Build);
			}
		}
	}

	static partial class LevelScene {
		static readonly string[] basicButtons = { "House", "Warehouse", "Farm", "Lumberjack", "Quarry", "Barracks", "Mill", "Traders", "Harbour", "TaxOffice" };
		static readonly string[] serviceButtons = { "Well", "Market", "Prefect" };
		static readonly string[] specialButtons = { "Road2", "Road3", "Arch", "Garden1", "Garden2", "Garden3", "Statue1", "Statue2", "Statue3" };

		static int level;

		public static void Build() {
			level = global::Scenes.GetNomberLevel();
			// high enough that SoundListener's spot, 32 cells ahead of the camera, is the cell looked at
			Camera cam = Kit.MainCamera(new Vector3(18f, 44.8f, 18f), 16f);
			CameraOrthographicSize zoom = cam.gameObject.AddComponent<CameraOrthographicSize>();
			zoom.sizes = new float[] { 12f, 16f, 20f };
			zoom.idOrthographicSize = 1;
			Kit.Fade(cam, true);
			BuildPrefabs();

			GameObject game = Kit.Obj("Game", null, Vector3.zero);
			game.AddComponent<Map>();
			game.AddComponent<TimePause>();
			game.AddComponent<ControllerTrading>();
			game.AddComponent<ControllerGameInput>();
			game.AddComponent<BuilderStructure>();
			game.AddComponent<BuilderRoad>();
			game.AddComponent<StructuresDestroyer>();
			CollectionsPrefabsGame marks = game.AddComponent<CollectionsPrefabsGame>();
			marks.markForBuild = markForBuild;
			marks.markLine = markLine;
			ControllerFX fx = game.AddComponent<ControllerFX>();
			fx.fxBuildingDeleteSmoke = smoke;
			fx.fxBuildingDeleteSmoke1x1 = smoke1x1;
			fx.fxBuildingCrashSmoke = crashSmoke;
			fx.fxFire = fire;
			fx.fxOnlySmokeFire = smokeFire;
			fx.prefCinder = prefabs[(int)Structures.Cinder];
			fx.prefIcoFire = icoFire;
			EmotionsCreator emotions = game.AddComponent<EmotionsCreator>();
			emotions.listMeshes = Meshes(Enum.GetNames(typeof(EmotionsCreator.ListEmotions)));
			emotions.prefEmotion = emotion;
			Kit.Sounds(game);
			ControllerMusic music = game.AddComponent<ControllerMusic>();
			music.levelScene = music.startNature = music.stopInEndScene = true;
			music.listMusic = new AudioClip[] { Kit.Clip("LevelMusic1"), Kit.Clip("LevelMusic2") };
			music.natureMusic = Kit.Clip("Nature");
			music.dangerMusic = Kit.Clip("Danger");
			ControllerSave save = game.AddComponent<ControllerSave>();
			save.prefabs = prefabs;
			save.prefCentralRoad2 = centralRoad2;
			save.prefCentralRoad3 = centralRoad3;
			save.helpLevel = level == 1;
			BuildPanels(game.AddComponent<MGUIPanelLoader>());
			Balance();

			Transform[] ends = MapContent();
			CaravanCreator caravans = Kit.Add<CaravanCreator>("Caravans", null, Vector3.zero);
			caravans.prefCaravan = caravan;
			caravans.roadA = ends[0];
			caravans.roadB = ends[1];
			BanditCreator bandits = Kit.Add<BanditCreator>("Bandits", null, Vector3.zero);
			bandits.prefBandit = bandit;
			bandits.roadA = ends[0];
			bandits.roadB = ends[1];
			ControllerBandit raids = Kit.Add<ControllerBandit>("BanditRaids", null, Vector3.zero);
			raids.minTimeToNextGo = 60f;
			raids.maxTimeToNextGo = 120f;
			raids.minBanditsGo = 1;
			raids.maxBanditsGo = 6;
			GeneratorPopulationOnRoad travellers = Kit.Add<GeneratorPopulationOnRoad>("Travellers", null, Vector3.zero);
			travellers.prefMenOnCentralRoad = menOnRoad;
			travellers.libCentralRoads = ends[0].parent.gameObject;
			travellers.roadA = ends[0];
			travellers.roadB = ends[1];
			travellers.pauseRndA = 10f;
			travellers.pauseRndB = 30f;
			Kit.Add<SoundListener>("SoundListener", null, Vector3.zero);
			Hud(cam);
		}

		// the house levels 0..15 (what each asks for), prices and timers, the level's start stock, allowed
		// buildings and missions
		static void Balance() {
			BalanceCollections bc = Kit.Add<BalanceCollections>("BalanceCollections", null, Vector3.zero);
			bc.buildHouse = new BalanceBuildHouse[16];
			for (int i = 0; i < 16; i++) {
				BalanceBuildHouse h = bc.buildHouse[i] = Kit.Add<BalanceBuildHouse>("HouseLevel" + i, bc.transform, Vector3.zero);
				h.structures = new List<Structures>();
				if (i >= 2) { // level 1 asks for the road only: a house sends residents to find services from level 1
					h.structures.Add(Structures.Well);
				}
				if (i >= 3) {
					h.structures.Add(Structures.Market);
				}
				if (i >= 6) {
					h.structures.Add(Structures.GrandioseBuildings);
				}
				h.goods = i >= 2 ? new Goods[] { Goods.Wheat } : new Goods[0];
				h.countGoods = i >= 2 ? new int[] { 2 } : new int[0];
				h.gardenStatue = i >= 4;
				h.levelAroundRoad = i >= 10 ? Structures.Road3 : i >= 7 ? Structures.Road2 : Structures.None;
				h.timeForUpdate = 4;
				h.timeForDistroy = 8;
				h.timeLine = 3f;
				h.howMuchTax = 5 * i;
				h.howMuchPeople = 4 * i; // none while it is being settled (level 0)
			}
			bc.listStructuresForHouse = new List<Structures> { Structures.Well, Structures.Market, Structures.GrandioseBuildings };
			bc.maxCapacityWarehouse = 400;
			bc.returnPercentPriceForDestroy = 50;
			bc.timeToFireBuilding = 60f;
			bc.secondToRentaTax = 10f;
			bc.houseSecondToRentaTax = 20f;
			bc.maxFireInMap = 3;
			bc.timeCreateSoldier = 10f;
			bc.soldierInBarack = 5;
			bc.goodsForBuyingInTradePanel = new Goods[0];
			bc.priceGoodsBuy = new int[22];
			bc.priceGoodsSale = new int[22];
			for (int i = 0; i < 22; i++) {
				bc.priceGoodsBuy[i] = 30 + 5 * i;
				bc.priceGoodsSale[i] = 15 + 5 * i;
			}

			BalanceGame bg = Kit.Add<BalanceGame>("BalanceGame", null, Vector3.zero);
			bg.gold = level == 0 ? 20000 : 3000;
			bg.goodsInLevel = new int[22];
			bg.goodsInLevel[(int)Goods.Wheat] = 40;
			bg.goodsInLevel[(int)Goods.log] = 20;
			bg.goodsInLevel[(int)Goods.Stone] = 60;
			bg.isBanditsInLevel = level >= 5;
			// the tutorial (level 1) offers a few buildings; barracks only where bandits come (ControllerBandit opens 18)
			bg.elementPanelBasicObjects = Offered(19, basicButtons.Length, 3);
			bg.elementPanelBasicObjects[Array.IndexOf(basicButtons, "Barracks")] = bg.isBanditsInLevel;
			bg.elementPanelInfrastructure = Offered(serviceButtons.Length, serviceButtons.Length, 1);
			bg.elementPanelSpecialBuildings = Offered(specialButtons.Length, specialButtons.Length, 0);
			bg.goodsInTradePanel = new bool[21];
			foreach (Goods g in new Goods[] { Goods.Wheat, Goods.Flour, Goods.Vegetables, Goods.log, Goods.clay, Goods.ore, Goods.weapon, Goods.Planking, Goods.Stone }) {
				bg.goodsInTradePanel[(int)g] = true;
			}
			bg.cesarCredit = 1000;
			bg.homeMaxLevel = level == 0 ? 0 : Math.Min(15, 3 + level / 2);
			// no fires in the tutorial (level 1), which offers no prefect
			bg.prefectON = level != 1;
			// a House mission (3 houses of level 2) and a Good mission of 60 wheat from the farm in level 1, of 60 logs
			// from a lumberjack elsewhere (houses eat wheat); the sandbox has only a Gold mission
			if (level == 0) {
				bg.missions = new PanelScreenMission.Mission[] { PanelScreenMission.Mission.Gold };
				bg.missionlevelHouse = new int[] { 0 };
				bg.missionAmound = new int[] { 100000 };
				bg.missionGoods = new Goods[] { Goods.Wheat };
			} else {
				bg.missions = new PanelScreenMission.Mission[] { PanelScreenMission.Mission.House, PanelScreenMission.Mission.Good };
				bg.missionlevelHouse = new int[] { 2, 0 };
				bg.missionAmound = new int[] { 3, 60 };
				bg.missionGoods = new Goods[] { Goods.Wheat, level == 1 ? Goods.Wheat : Goods.log };
			}
		}

		// which of a builder panel's `count` buttons the level offers: all, or in the tutorial the first `inTutorial`
		static bool[] Offered(int length, int count, int inTutorial) {
			bool[] offered = new bool[length];
			for (int i = 0; i < count; i++) {
				offered[i] = level != 1 || i < inTutorial;
			}
			return offered;
		}

		// the earth points, the central road and the sea path (see the map at the top); returns the road's ends
		static Transform[] MapContent() {
			Transform earth = Kit.Obj("Earth", null, Vector3.zero).transform;
			Patch(earth, EarthTipFor.Ore, 51, 44, 54, 47);
			Patch(earth, EarthTipFor.FarmEarth, 51, 50, 56, 53);
			Patch(earth, EarthTipFor.Forest, 51, 56, 54, 59);
			Patch(earth, EarthTipFor.Harbor, 56, 40, 59, 43);
			Patch(earth, EarthTipFor.Sea, 60, 30, 62, 70);

			Transform road = Kit.Obj("CentralRoad", null, Vector3.zero).transform;
			Transform[] ends = new Transform[2];
			for (int z = 22; z <= 78; z++) {
				RoadStructure r = Scenes.CentralRoad(Kit.Obj("CentralRoad" + z, road, new Vector3(50f, 0f, z)));
				r.level = 1;
				ends[z == 22 ? 0 : 1] = r.transform;
			}

			SeaPointer sea = Kit.Add<SeaPointer>("SeaPath", null, Vector3.zero);
			sea.points = new Transform[5];
			for (int i = 0; i < 5; i++) {
				sea.points[i] = Kit.Obj("SeaPoint" + i, sea.transform, new Vector3(61f, 0f, 30f + 10f * i)).transform;
			}
			return ends;
		}

		// earth of one kind on the cells X x0..x1, Z z0..z1 (harbour points stay and blink while a harbour is placed)
		static void Patch(Transform parent, EarthTipFor tip, int x0, int z0, int x1, int z1) {
			for (int x = x0; x <= x1; x++) {
				for (int z = z0; z <= z1; z++) {
					GameObject point = Kit.Obj(tip.ToString(), parent, new Vector3(x, 0f, z));
					if (tip == EarthTipFor.Harbor) {
						Kit.Visual(point, false);
					}
					point.AddComponent<EarthForBuilding>().earth = tip;
				}
			}
		}

		// a structure prefab by its name
		static GameObject Prefab(string name) {
			return Array.Find(prefabs, p => p != null && p.name == name);
		}
	}
}
