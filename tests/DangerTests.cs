using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Fires and prefects, bandits and the army: the level's own timers (a house catches fire 60 s after
	// its last inspection and burns 15 + 15 s; bandits come 60-120 s into a level from level 5 on).
	public class DangerTests : LevelTest {
		[Fact]
		public void AHouseWithoutPrefectBurnsDownToACinder() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			// This is one second past the 60 s after which an uninspected house catches fire.
			Do("wait 61");
			Assert.True(((BaseBuilding)At(49, 52)).IsFire);
			// the alarm takes the camera to the fire
			Do("click AttentionUp");
			// 44.8 / 1.4 = 32, so the camera stands 32 cells back on x and z: (17, 44.8, 20).
			Assert.Equal(new Vector3(49 - 44.8f / 1.4f, 44.8f, 52 - 44.8f / 1.4f), Camera.main.transform.position);
			// 15 + 15 s of burning leave a cinder.
			Do("wait 30");
			Assert.Equal(Structures.Cinder, At(48, 51).tipStructure);
			Assert.True(Shown("HelpPrefectText"));
			// the tutorial (level 1) offers no prefect: no fires there
			Level("Level1");
			Do("click HelpSkip");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Do("wait 61");
			Assert.False(((BaseBuilding)At(49, 52)).IsFire);
		}

		[Fact]
		public void APrefectOnTheRoadKeepsHousesFromFire() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Build("BuildServices", "BuildPrefect", 49, 56);
			// 95 s is far past the 60 s mark, so an uninspected house would be burning by now.
			Do("wait 95");
			Assert.False(((BaseBuilding)At(49, 52)).IsFire);
			Assert.Equal(Structures.Home, At(48, 51).tipStructure);
		}

		[Fact]
		public void ClicksNearAPrefectPutAFireOut() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Do("wait 61", "map 49 52");
			Assert.True(Shown("notPrefect"));
			// a prefect off the road sends nobody out, but it stands near enough for ten clicks
			Do("click AttentionOk");
			Build("BuildServices", "BuildPrefect", 44, 45);
			for (int i = 0; i < 9; i++) {
				Do("map 49 52");
			}
			BaseBuilding house = (BaseBuilding)At(49, 52);
			Assert.True(house.IsFire);
			// The tenth click puts the fire out; the wait then runs past the 30 s burn.
			Do("map 49 52", "wait 35");
			Assert.False(house.IsFire);
			Assert.Equal(Structures.Home, At(48, 51).tipStructure);
		}

		[Fact]
		public void BarracksTurnWeaponsIntoSoldiersUpToTheirPlaces() {
			Level("Level5");
			ControllerTrading.IncreaseGoods(Goods.weapon, 6);
			Build("BuildBasic", "BuildBarracks", 45, 45);
			Do("wait 70");
			string screen = Host.Show();
			// Six weapons fill the five places, leaving one weapon in stock.
			Assert.Contains("number Army: 5\n", screen);
			Assert.Contains("number ArmyMax: 5\n", screen);
			Assert.Equal(1, Stock(Goods.weapon));
			// a saved game brings the places back once, and the soldiers
			Do("click Save", "wait 1", "click Load", "click LoadYes", "wait 3");
			screen = Host.Show();
			Assert.Contains("number Army: 5\n", screen);
			Assert.Contains("number ArmyMax: 5\n", screen);
			// demolished, the barracks take their places and soldiers along
			Do("click Demolish", "map 45 45", "click RemoveYes");
			Assert.Equal(0, PanelScreenArmy.CountArmy);
			Assert.DoesNotContain("number Army", Host.Show());
		}

		[Fact]
		public void ABanditSetsAFireAndASoldierRemovesIt() {
			Level("Level5");
			BalanceCollections._this.timeToFireBuilding = 1000f;
			Build("BuildBasic", "BuildHouse", 49, 52);
			Build("BuildBasic", "BuildHouse", 49, 54);
			// There is one soldier, and it is spent on the fight, so the count ends at 0.
			PanelScreenArmy.CountArmy = 1;
			// the raid comes within 120 s; a house by the road sends it in, the first bandit sets it on fire
			Do("wait 140");
			string screen = Host.Show();
			Assert.Contains("Danger", screen);
			Assert.Contains("BanditFire", screen);
			Assert.Contains("SoldierFight", screen);
			Assert.Equal(0, PanelScreenArmy.CountArmy);
			Assert.False(((BaseBuilding)At(49, 52)).IsFire || ((BaseBuilding)At(49, 54)).IsFire);
		}
	}
}
