/*
 * Plays Level2 through the LevelTest helpers. Do takes scripted steps: "click" on a named button,
 * "map x y" on a map cell, "wait" seconds and "key". Build stands in place of the click-panel,
 * click-button, map-cell steps. The asserts read the structure at a cell, the gold and the names
 * on screen. Gold starts at 3000, so the sums double as prices: house 100, warehouse 150, harbour
 * 400, road 10 a cell, road 2 20 a cell. A structure placed at one cell is looked up one or three
 * cells lower on both axes.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Tests {
	// Building, roads, demolition, grand buildings, gardens: through the HUD, the panels and the map.
	public class BuildTests : LevelTest {
		[Fact]
		public void BuildAStructureFromItsPanel() {
			Level("Level2");
			Do("click BuildBasic");
			// no bandits in level 2: the barracks are blocked and moved to the last place
			PanelButtonBuilder barracks = Find<PanelButtonBuilder>("BuildBarracks");
			Assert.True(barracks.BlockButton);
			// Blocked, the barracks take the last slot at (0.75, 0.5). The mill sits sixth in the
			// row at y 2: -3.75 + 1.5 × 5 = 3.75.
			Assert.Equal(new Vector3(0.75f, 0.5f, 0f), barracks.transform.localPosition);
			Assert.Equal(new Vector3(-3.75f + 1.5f * 5, 2f, 0f), Find<PanelButtonBuilder>("BuildMill").transform.localPosition);
			// The house costs 100: 3000 → 2900.
			Do("click BuildHouse", "map 49 52");
			Assert.True(Shown("PictBuild"));
			Assert.Equal(Structures.Home, At(48, 51).tipStructure);
			Assert.Equal(2900, Gold);
			// After BuildCancel the builder is inactive and a map click places nothing.
			Do("click BuildCancel", "map 45 45");
			Assert.False(BuilderStructure.Active);
			Assert.Null(At(45, 45));
		}

		[Fact]
		public void PlacingNeedsFreeCellsTheRightEarthAndTheGold() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			// A second house one row up overlaps the first, so nothing is placed and no gold is
			// taken.
			Build("BuildBasic", "BuildHouse", 49, 53);
			Assert.Null(At(49, 53));
			Assert.Equal(2900, Gold);
			// The harbour needs river earth; at 45 45 it is refused with PlaceForRiver.
			Do("click BuildBasic", "click BuildHarbour", "map 45 45");
			Assert.True(Shown("PlaceForRiver"));
			Assert.Null(At(45, 45));
			Build("BuildBasic", "BuildHarbour", 59, 43);
			Assert.Equal(Structures.Harbor, At(56, 40).tipStructure);
			// The harbour costs 400: 2900 → 2500.
			Assert.Equal(2500, Gold);
			// short of gold: Caesar lends once, then the answer is no
			ControllerTrading.DecreaseGoods(Goods.Gold, 2450);
			// 2500 - 2450 = 50 is too little for a house. The Credit message shows and 1000 is
			// lent, giving 1050 with no house bought.
			Do("click BuildBasic", "click BuildHouse");
			Assert.True(Shown("Credit"));
			Assert.Equal(1050, Gold);
			ControllerTrading.DecreaseGoods(Goods.Gold, 1000);
			// Back at 50, the next request is refused with NoGoods and the gold stays 50.
			Do("click BuildBasic", "click BuildHouse");
			Assert.True(Shown("NoGoods"));
			Assert.Equal(50, Gold);
		}

		[Fact]
		public void LayAndUpgradeRoads() {
			Level("Level2");
			// Three road cells at 10 each: 3000 → 2970.
			Do("click Road", "map 47 55", "map 46 55", "map 45 55", "click BuildCancel");
			Assert.All(new[] { 45, 46, 47 }, x => Assert.Equal(Structures.Road1, At(x, 55).tipStructure));
			Assert.Equal(2970, Gold);
			// Four cells become Road2 at 20 each: 2970 → 2890. Cell 50 55 was not laid in this
			// test, yet it ends as Road2 marked notRemove.
			Do("click BuildSpecial", "click BuildRoad2", "map 47 55", "map 46 55", "map 45 55", "map 50 55", "click BuildCancel");
			Assert.All(new[] { 45, 46, 47, 50 }, x => Assert.Equal(Structures.Road2, At(x, 55).tipStructure));
			Assert.True(At(50, 55).notRemove);
			Assert.Equal(2890, Gold);
		}

		[Fact]
		public void DemolishAsksFirstAndRefunds() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 49, 52);
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			Do("click Demolish", "map 49 48");
			Assert.True(Shown("RemoveText(RemoveWarehouseText)"));
			// RemoveNo keeps the warehouse. The house is then removed and 50 comes back.
			Do("click RemoveNo", "map 49 52", "click RemoveYes");
			Assert.NotNull(At(49, 48));
			Assert.Null(At(48, 51));
			Assert.Equal(3000 - 100 - 150 + 50, Gold);
			// Cell 50 45 is refused with NoRemoveCentralRoad and stays.
			Do("click Demolish", "map 50 45");
			Assert.True(Shown("NoRemoveCentralRoad"));
			Assert.NotNull(At(50, 45));
		}

		[Fact]
		public void GrandBuildingRisesInStagesWithGoldAndStone() {
			Level("Level2");
			Build("BuildSpecial", "BuildArch", 45, 45);
			BuildingGrand arch = (BuildingGrand)At(42, 42);
			// The arch leaves 2500. Stages 1 and 2 take 200 and 300 and bring frameBuilding to 2.
			Do("map 45 45", "click GrandStage1", "map 45 45", "click GrandStage2");
			Assert.Equal(2, arch.frameBuilding);
			Assert.Equal(2500 - 200 - 300, Gold);
			// One stone short, stage 3 is refused with NoGoods. Given the stone back, stage 3
			// completes the arch and uses the stone up. A later click no longer opens PanelGrand.
			ControllerTrading.DecreaseGoods(Goods.Stone, 1);
			Do("map 45 45", "click GrandStage3");
			Assert.True(Shown("NoGoods"));
			ControllerTrading.IncreaseGoods(Goods.Stone, 1);
			Do("click AttentionOk", "map 45 45", "click GrandStage3");
			Assert.True(arch.Complited());
			Assert.Equal(0, Stock(Goods.Stone));
			Do("map 45 45");
			Assert.DoesNotContain("PanelGrand", Host.Show());
		}

		[Fact]
		public void GardensAndStatuesGivePointsToNearbyHouses() {
			Level("Level2");
			Build("BuildBasic", "BuildHouse", 45, 52);
			Build("BuildBasic", "BuildHouse", 45, 40);
			Build("BuildSpecial", "BuildGarden3", 44, 55);
			// a house built after the garden counts it too, once, and so do both after a load
			Build("BuildBasic", "BuildHouse", 47, 52);
			// After 4 s both houses near the garden have its flag; the house at 45 40 is too far.
			Host.Wait(4f);
			Assert.True(((BuildingHouse)At(45, 52)).IsGardenStatuePastTimeLine);
			Assert.True(((BuildingHouse)At(47, 52)).IsGardenStatuePastTimeLine);
			Assert.False(((BuildingHouse)At(45, 40)).IsGardenStatuePastTimeLine);
			// The flag survives a save and load. Once the garden is demolished, both houses lose
			// it.
			Do("click Save", "wait 1.5", "click Load", "click LoadYes", "wait 3", "key Space", "wait 4");
			Assert.True(((BuildingHouse)At(45, 52)).IsGardenStatuePastTimeLine && ((BuildingHouse)At(47, 52)).IsGardenStatuePastTimeLine);
			Do("click Demolish", "map 44 55", "click RemoveYes", "wait 4");
			Assert.False(((BuildingHouse)At(45, 52)).IsGardenStatuePastTimeLine);
			Assert.False(((BuildingHouse)At(47, 52)).IsGardenStatuePastTimeLine);
		}
	}
}
