using Example;
using Xunit;

namespace Tests {
	// Houses and their residents, the house panel, taxes, hover descriptions. House levels: 1 needs
	// nothing (its residents go out by road), 2 a well they reach and 2 wheat every 3 s (see LevelScene.Balance).
	public class HouseTests : LevelTest {
		[Fact]
		public void HouseRisesWithItsNeedsAndFallsWithoutThem() {
			Level("Level2");
			// a road from the central road to the house, the well beside it
			Do("click Road", "map 49 54", "map 48 54", "click BuildCancel");
			Build("BuildBasic", "BuildHouse", 47, 54);
			Build("BuildServices", "BuildWell", 48, 55);
			Do("map 47 54");
			// Right after building, the house is at level 0 and rising.
			Assert.True(Shown("HouseStatus(House0)") && Shown("LineRising"));
			Do("wait 8");
			Assert.True(Shown("HouseStatus(House1)"));
			Assert.NotNull(Host.Find("Resident(Clone)"));
			Do("wait 8");
			string panel = Host.Show();
			Assert.Contains("HouseStatus(House2), HouseLevel(Level2)", panel);
			// A level 2 house pays 10 tax and holds 8 people. At level 1 it holds 4 (see below).
			Assert.Contains("number HouseTax: 10\nnumber HousePeople: 8", panel);
			Assert.Equal(8, ControllerTrading.Population);
			// Wheat is eaten 2 at a time from the 40 the level starts with.
			Assert.True(Stock(Goods.Wheat) < 40 && Stock(Goods.Wheat) % 2 == 0);
			// no well: the residents' way to it is gone, the house falls back to level 1
			Do("click Demolish", "map 48 55", "click RemoveYes", "wait 3", "map 47 54");
			Assert.True(Shown("HouseStatus(Falling)") && Shown("LineFalling"));
			Assert.NotNull(Host.Find("NeedWell(WellMissing)"));
			Do("wait 20");
			Assert.True(Shown("HouseStatus(House1)"));
			Assert.Equal(4, ControllerTrading.Population);
			Do("click HouseClose");
			Assert.DoesNotContain("PanelHouse", Host.Show());
			// a well on its road again: it rises again
			Build("BuildServices", "BuildWell", 48, 55);
			Do("wait 16");
			Assert.Equal(2, ((BuildingHouse)At(47, 54)).level);
		}

		[Fact]
		public void HouseShortOfANeedFallsBackAndItsPanelShowsIt() {
			Level("Level2");
			// no road: no resident comes out to find the well beside the house, which stays at level 1
			Build("BuildBasic", "BuildHouse", 45, 45);
			Build("BuildServices", "BuildWell", 46, 45);
			// 18 s is more than the 16 s a house with road and well needs to reach level 2.
			Do("wait 18");
			Assert.Null(Host.Find("Resident(Clone)"));
			Assert.Equal(1, ((BuildingHouse)At(45, 45)).level);
			// out of wheat at level 2 (by the central road)
			Build("BuildBasic", "BuildHouse", 49, 56);
			Build("BuildServices", "BuildWell", 49, 57);
			Do("wait 14");
			// This removes all the wheat.
			ControllerTrading.DecreaseGoods(Goods.Wheat, Stock(Goods.Wheat));
			Do("wait 3", "map 49 56");
			Assert.True(Shown("HouseStatus(Falling)") && Shown("HouseLevel(Level2)"));
			Assert.NotNull(Host.Find("NeedWheat(WheatMissing)"));
		}

		[Fact]
		public void TaxOfficeCollectsTheHousesTaxOncePerHousePeriod() {
			Level("Level2");
			// a road of three cells: the taxman walks to and fro past the house
			Do("click Road", "map 45 47", "map 46 47", "map 47 47", "click BuildCancel");
			Build("BuildBasic", "BuildHouse", 47, 46);
			Build("BuildServices", "BuildWell", 45, 46);
			Do("wait 12");
			Build("BuildBasic", "BuildTaxOffice", 45, 49);
			// The gold is read after the tax office is paid for, so only tax changes it from here
			// on.
			int gold = Gold;
			Do("wait 3");
			Assert.Contains("number Tax: 10\n", Host.Show());
			Assert.True(Shown("TaxHud"));
			Do("wait 8");
			Assert.Equal(gold + 10, Gold);
			Assert.Contains("coins", Host.Show());
			// he passes it again and again, but the house pays only after HouseSecondToRentaTax (20 s)
			Do("wait 8");
			Assert.Equal(gold + 10, Gold);
			Do("wait 12");
			Assert.Equal(gold + 20, Gold);
		}

		[Fact]
		public void HoverShowsADescriptionAfterItsPause() {
			Level("Level2");
			Build("BuildServices", "BuildWell", 46, 45);
			// The description appears between 0.9 and 1.1 s of hovering and goes within 0.1 s of
			// moving away.
			Do("hover 46 45", "wait 0.9");
			Assert.False(Shown("WellInfo"));
			Do("wait 0.2");
			Assert.True(Shown("WellInfo"));
			Do("hover 40 40", "wait 0.1");
			Assert.False(Shown("WellInfo"));
			Do("hover Goods(Wheat)", "wait 1.1");
			Assert.True(Shown("GoodsInfo(GoodsInfo0)"));
			Do("hover 40 40", "wait 0.1");
			Assert.False(Shown("GoodsInfo(GoodsInfo0)"));
		}
	}
}
