/*
 * Builds the level's prefabs in one pass and keeps them in static fields. Structure prefabs go
 * into `prefabs` under their Structures value, and the walkers, effects and marks go into their
 * own fields. `Service`, `Factory` and `Road` each add their own setup around `Structure`, which
 * ends by running the caller's callback. `Walker` and `Anim` build their animation through
 * `Scroll`. Order matters: a walker or part prefab has to exist before the prefab that stores it,
 * for example `resident` before House, `worker` before every factory, and `soldier` before
 * `bandit`.
 */
using System;
using UnityEngine;

namespace Example {
	// The level's structure, walker and effect prefabs (templates: only their copies run).
	static partial class LevelScene {
		// the structure prefabs by Structures value (ControllerSave.prefabs), and the other prefabs the scripts copy
		static GameObject[] prefabs;
		static GameObject pointer, resident, worker, prefectMan, taxman, menOnRoad, bandit, caravan, ship, emotion, rose;
		static GameObject smoke, smoke1x1, crashSmoke, fire, smokeFire, icoFire, markForBuild, markLine, centralRoad2, centralRoad3;

		static void BuildPrefabs() {
			// One slot for each Structures value from 0 to Cinder, because `Structure` writes
			// `prefabs[(int)tip]`; a value above Cinder would fall outside the array.
			prefabs = new GameObject[(int)Structures.Cinder + 1];
			pointer = Kit.Prefab("Pointer", go => { Kit.Visual(go, true); go.AddComponent<Pointer>(); });
			emotion = Kit.Prefab("Emotion", go => Kit.Visual(go, true));
			markForBuild = Kit.Prefab("MarkForBuild", go => { Kit.Visual(go, true); go.AddComponent<MarkForBuild>(); });
			markLine = Kit.Prefab("MarkLine", go => Kit.Visual(go, true));
			smoke = Fx("SmokeFx");
			smoke1x1 = Fx("SmokeFx1x1");
			crashSmoke = Fx("CrashSmokeFx");
			fire = Fx("FireFx");
			smokeFire = Fx("SmokeFireFx");
			icoFire = Kit.Prefab("IcoFire", go => { Kit.Visual(go, true); go.AddComponent<FxIcoFire>(); });
			// The petal is kept only in a local: RoseCreator holds the only reference to it, and
			// its 2-key scroll animates it.
			GameObject petal = Kit.Prefab("Rose", r => r.AddComponent<FxRose>().scroll = Scroll(r, 2));
			rose = Kit.Prefab("Roses", go => {
				RoseCreator rc = go.AddComponent<RoseCreator>();
				rc.prefRose = petal;
				rc.lifeDistance = 10f;
				rc.radiosX = 5f;
				rc.generatorPause = 0.3f;
				rc.size = rc.sizeTo = 1f;
			});

			// walkers: the residents look for 16 animation keys, the others for 4
			resident = Walker<PopulationBuilding>("Resident", 16, (u, s) => u.meshScrolling = s);
			worker = Walker<Men>("Worker", 4, (u, s) => u.meshScrolling = s);
			prefectMan = Walker<ManPrefect>("PrefectMan", 4, (u, s) => u.meshScrolling = s);
			taxman = Walker<Taxman>("Taxman", 4, (u, s) => u.meshScrolling = s);
			menOnRoad = Walker<MenOnCentralRoad>("Traveller", 16, (u, s) => u.meshScrolling = s);
			// `soldier` is local and reaches the game only through the bandit's `prefSoldier`, so
			// it must be built on this line before `bandit`.
			GameObject soldier = Walker<Soldier>("Soldier", 4, (u, s) => { u.meshScrolling = s; u.timeLife = 20f; u.gameObject.AddComponent<AudioSource>().clip = Kit.Clip("SoldierFight"); });
			bandit = Walker<Bandit>("Bandit", 4, (u, s) => { u.meshScrolling = s; u.prefSoldier = soldier; u.gameObject.AddComponent<AudioSource>().clip = Kit.Clip("BanditFire"); });
			// The caravan unit is wired into the caravan on the next line, which is why it is
			// built first.
			GameObject caravanUnit = Walker<CaravanUnit>("CaravanUnit", 4, (u, s) => u.meshScrolling = s);
			caravan = Kit.Prefab("Caravan", go => go.AddComponent<Caravan>().prefCaravanUnit = caravanUnit);
			ship = Kit.Prefab("Ship", go => go.AddComponent<Ship>().meshScrolling = Scroll(go, 16));

			// roads: the central road's upgrades (load), then the player's Road1 (road button) and upgrades Road2/Road3
			centralRoad2 = Road("CentralRoad2", Structures.Road2, 2, 20, true);
			centralRoad3 = Road("CentralRoad3", Structures.Road3, 3, 30, true);
			Road("Road1", Structures.Road1, 1, 10, false);
			Road("Road2", Structures.Road2, 2, 20, false);
			Road("Road3", Structures.Road3, 3, 30, false);

			// The four house blocks are stacked 0.5 apart, at y 0, 0.5, 1.0 and 1.5.
			Structure<BuildingHouse>("House", Structures.Home, BuildingClass.Home, Sizes.x2_z2, 100, EarthTipFor.None, (go, h) => {
				h.fire = true;
				h.prefMan = resident;
				h.listMeshBlockTexture = new GameObject[4];
				for (int i = 0; i < 4; i++) {
					h.listMeshBlockTexture[i] = Kit.Visual("HouseBlock" + i, go.transform, new Vector3(0f, 0.5f * i, 0f), false).gameObject;
				}
			});
			// `Anim` pictures start with every key stopped.
			Service<BuildingInfrastructureAnim>("Well", Structures.Well, Sizes.x1_z1, 50, (go, s) => s.meshScrolling = Anim(go, 2));
			Service<BuildingInfrastructureAnim>("Market", Structures.Market, Sizes.x2_z2, 200, (go, s) => { s.fire = true; s.meshScrolling = Anim(go, 2); });
			Service<BuildingPrefect>("Prefect", Structures.Prefect, Sizes.x2_z2, 150, (go, s) => s.prefMan = prefectMan);
			Service<BuildingTax>("TaxOffice", Structures.TaxCollector, Sizes.x2_z2, 200, (go, s) => s.prefMan = taxman);
			Service<BuildingWarehouse>("Warehouse", Structures.Warehouse, Sizes.x2_z2, 150, (go, s) => { s.fire = true; s.meshScrolling = Anim(go, 4); });
			// `Service` calls `build` without a null check, so the Barracks passes an empty
			// callback; passing null would throw.
			Service<BuildingBarracks>("Barracks", Structures.Barracks, Sizes.x2_z2, 300, (go, s) => { });

			// The farm is the only 3x2 structure, and it can be placed only on FarmEarth.
			Factory<buildingFactoryFarm>("Farm", Structures.FarmWheat, Sizes.x3_z2, EarthTipFor.FarmEarth, Goods.Wheat, null, (go, f) => f.meshScrolling = Anim(go, 4));
			Factory<BaseFactory>("Lumberjack", Structures.Lumberjack, Sizes.x2_z2, EarthTipFor.Forest, Goods.log, null, null);
			Factory<BaseFactory>("Quarry", Structures.Quarry, Sizes.x2_z2, EarthTipFor.Ore, Goods.Stone, null, null);
			// The mill's one input gives a matching amount array of {10}.
			Factory<BaseFactory>("Mill", Structures.mill, Sizes.x2_z2, EarthTipFor.None, Goods.Flour, new Goods[] { Goods.Wheat }, null);

			Structure<BuildingHouseTraders>("Traders", Structures.HouseTraders, BuildingClass.Trading, Sizes.x2_z2, 300, EarthTipFor.None, null);
			Structure<BaseTrading>("Harbour", Structures.Harbor, BuildingClass.Trading, Sizes.x4_z4, 400, EarthTipFor.Harbor, null);

			// `Structures.Garden1 + i` maps these six names, in this order, onto six consecutive
			// Structures values. Their prices run 30, 50, 70, 90, 110, 130.
			string[] gardens = { "Garden1", "Garden2", "Garden3", "Statue1", "Statue2", "Statue3" };
			for (int i = 0; i < gardens.Length; i++) {
				Structure<BaseGardenStatue>(gardens[i], Structures.Garden1 + i, BuildingClass.Garden_Statue, Sizes.x1_z1, 30 + 20 * i, EarthTipFor.None, null);
			}
			// The callback runs after `Structure`, so it replaces tipStructure with
			// GrandioseBuildings, the value houses ask for. The prefab's slot and
			// `tipBuildingGrand` stay GrandArch. The three stages cost 200/10, 300/20 and 400/30
			// in gold/stone.
			Structure<BuildingGrand>("Arch", Structures.GrandArch, BuildingClass.GrandBuilding, Sizes.x4_z4, 500, EarthTipFor.None, (go, g) => {
				g.tipStructure = Structures.GrandioseBuildings;
				g.tipBuildingGrand = Structures.GrandArch;
				g.meshScrolling = Anim(go, 4);
				g.priceFrame1 = Stage(go, 1, 200, 10);
				g.priceFrame2 = Stage(go, 2, 300, 20);
				g.priceFrame3 = Stage(go, 3, 400, 30);
			});
			// Cinder costs nothing; LevelScene hands it to ControllerFX as `prefCinder`.
			Structure<BaseStructure>("Cinder", Structures.Cinder, BuildingClass.None, Sizes.x2_z2, 0, EarthTipFor.None, null);
		}

		// a structure prefab: the class, its place on the map (size, earth), its price, a hover description and,
		// for buildings, the "prevented" flag; stored under its Structures value
		static T Structure<T>(string name, Structures tip, BuildingClass cls, Sizes size, int gold, EarthTipFor earth, Action<GameObject, T> build) where T : BaseStructure {
			// `s` is assigned inside the callback, and `Road` dereferences the returned component.
			T s = null;
			prefabs[(int)tip] = Kit.Prefab(name, go => {
				Kit.Visual(go, true);
				s = go.AddComponent<T>();
				s.tipStructure = tip;
				s.buildingClass = cls;
				s.size = size;
				s.StructOnEarth = earth;
				s.playBuildFx = true;
				// The gold price sits on a BalancePrice component of the prefab itself.
				s.price = go.AddComponent<BalancePrice>();
				s.price.gold = gold;
				// The hover description floats 3 units above the structure and scales.
				s.description = Kit.Visual<MGUIDescriptionElement>(name + "Info", go.transform, new Vector3(0f, 3f, 0f), false);
				s.description.scaling = true;
				// Only components that derive from BaseBuilding get the "prevent" visual, 2 units
				// up.
				BaseBuilding b = s as BaseBuilding;
				if (b != null) {
					b.prevent = Kit.Visual<BuildingPrevent>(name + "Prevent", go.transform, new Vector3(0f, 2f, 0f), false);
				}
				// The callback runs last, so it can override any field set above.
				if (build != null) {
					build(go, s);
				}
			});
			return s;
		}

		static T Service<T>(string name, Structures tip, Sizes size, int gold, Action<GameObject, T> build) where T : BaseInfrastructure {
			// Services are Infrastructure on earth None. Each one loads the clip named after it
			// plus "Sound", for example "WellSound".
			return Structure<T>(name, tip, BuildingClass.Infrastructure, size, gold, EarthTipFor.None, (go, s) => {
				s.balance = go.AddComponent<BalanceInfrastructure>();
				s.balance.timeLine = 3f;
				go.AddComponent<AudioSource>().clip = Kit.Clip(name + "Sound");
				s.soundFx = true;
				build(go, s);
			});
		}

		// a workshop or farm: makes 10 of `output` (from 10 of each input) and sends its workers to the warehouse
		static T Factory<T>(string name, Structures tip, Sizes size, EarthTipFor earth, Goods output, Goods[] inputs, Action<GameObject, T> build) where T : BaseFactory {
			// Every factory costs 150 gold. The worker prefab serves as both `prefWorker` and
			// `prefMan`.
			return Structure<T>(name, tip, BuildingClass.Factory, size, 150, earth, (go, f) => {
				f.fire = true;
				f.targetBuilding = Structures.Warehouse;
				f.prefWorker = worker;
				f.prefMan = worker;
				f.smoke = Kit.Add<ParticleSystem>(name + "Smoke", go.transform, new Vector3(0f, 2f, 0f));
				f.balance = go.AddComponent<BalanceFactory>();
				f.balance.typeCreationGoods = output;
				f.balance.amountCreationGoods = 10;
				// A null `inputs` becomes empty arrays, so producers with no inputs, such as the
				// farm, need nothing. Mill: types {Wheat}, amounts {10}.
				f.balance.typeGoodsForCreationThisFactory = inputs ?? new Goods[0];
				f.balance.amountGoodsForCreationThisFactory = Array.ConvertAll(f.balance.typeGoodsForCreationThisFactory, g => 10);
				f.balance.timeLine = 8f;
				if (build != null) {
					build(go, f);
				}
			});
		}

		/// <summary>
		/// These fields are set on the prefab's component after `Structure` returns. The
		/// `playBuildFx = false` here overrides the true that `Structure` set.
		/// </summary>
		static GameObject Road(string name, Structures tip, int level, int gold, bool central) {
			RoadStructure r = Structure<RoadStructure>(name, tip, BuildingClass.Roads, Sizes.x1_z1, gold, EarthTipFor.None, null);
			r.level = level;
			r.notRemove = central;
			r.playBuildFx = false;
			return r.gameObject;
		}

		// a grand building's stage: gold and stone
		static BalancePriceGoods Stage(GameObject go, int stage, int gold, int stone) {
			// `goods` and `amount` are parallel arrays: index 0 is gold and index 1 is stone.
			BalancePriceGoods p = Kit.Add<BalancePriceGoods>("Stage" + stage + "Price", go.transform, Vector3.zero);
			p.goods = new Goods[] { Goods.Gold, Goods.Stone };
			p.amount = new int[] { gold, stone };
			return p;
		}

		// a walker: MoveUnit subclass with its animation (one key per direction, 4 per look)
		static GameObject Walker<T>(string name, int keys, Action<T, MeshScrolling> wire) where T : MoveUnit {
			// The scroll is added before the unit, so `wire` receives both.
			return Kit.Prefab(name, go => {
				MeshScrolling s = Scroll(go, keys);
				T u = go.AddComponent<T>();
				u.speedMove = 1f;
				u.fastOnRoad = true;
				wire(u, s);
			});
		}

		// a visual with MeshScrolling on its own mesh, `keys` animation keys of 4 frames
		static MeshScrolling Scroll(GameObject go, int keys) {
			Kit.Visual(go, true);
			MeshScrolling s = go.AddComponent<MeshScrolling>();
			s.countFrameX = 4;
			s.countFrameY = keys;
			s.fps = 10f;
			s.playAnimation = new bool[keys];
			s.startKeysFrameX = new int[keys];
			s.startKeysFrameY = new int[keys];
			s.countAnimKeysFrame = new int[keys];
			for (int i = 0; i < keys; i++) {
				s.playAnimation[i] = true;
				s.startKeysFrameY[i] = i;
				s.countAnimKeysFrame[i] = 4;
			}
			return s;
		}

		// the picture of a building's state (stages, crops, fill)
		static MeshScrolling Anim(GameObject go, int keys) {
			// The picture is a child 1 unit up, named after the prefab, for example
			// "MarketPicture". Clearing `playAnimation` leaves every key stopped in the prefab.
			GameObject child = Kit.Obj(go.name + "Picture", go.transform, new Vector3(0f, 1f, 0f));
			MeshScrolling s = Scroll(child, keys);
			Array.Clear(s.playAnimation, 0, keys);
			return s;
		}

		static GameObject Fx(string name) {
			// Effect prefabs carry only a ParticleSystem.
			return Kit.Prefab(name, go => go.AddComponent<ParticleSystem>());
		}
	}
}
