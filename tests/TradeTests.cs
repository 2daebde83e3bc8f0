/*
 * Drives whole levels through the test host with build, click, map and wait commands, then reads
 * the results back from ControllerTrading and from the text that Host.Show returns. Each test
 * loads a level before anything else, places buildings with Build, and moves time forward with
 * Host.Wait or "wait" commands. Farm sets up the warehouse and farm that the production tests
 * share.
 */
using Example;
using Xunit;

namespace Tests {
	// Production, warehouses and trading: farms and workshops, the stock, caravans and ships.
	public class TradeTests : LevelTest {
		// a warehouse and a farm, both by the central road
		static void Farm() {
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			Build("BuildBasic", "BuildFarm", 53, 53);
		}

		[Fact]
		public void FarmWithRoadAndWarehouseAddsItsGoodAfterItsCycle() {
			Level("Level2");
			Farm();
			// Wheat is 40 at second 7 and 50 two seconds later, so the farm's first batch of 10
			// must land inside that window.
			Host.Wait(7f);
			Assert.Equal(40, Stock(Goods.Wheat));
			Host.Wait(2f);
			Assert.Equal(50, Stock(Goods.Wheat));
			Assert.Contains("number Amount(Wheat): 50", Host.Show());
			Do("map 53 53");
			Assert.True(Shown("FactoryWorking"));
			Assert.Contains("number FactoryMakes: 10", Host.Show());
			Assert.NotNull(Host.Find("FactoryGoods2(Wheat)"));
		}

		[Fact]
		public void WarehouseRaisesTheCapacityAndAGoodCanBeStopped() {
			Level("Level2");
			Assert.True(Shown("Capacity4"));
			Farm();
			Assert.Equal(400, ControllerTrading.WarehouseCapacity);
			Assert.True(Shown("Capacity1") && !Shown("Capacity2"));
			Do("click Goods(Wheat)", "click StopGoodsYes");
			Assert.True(ControllerTrading.IsStopCreateGoods(Goods.Wheat) && Shown("GoodsStopped"));
			// While the good is stopped, 18 seconds is more than two cycles, yet the stock stays
			// at 40.
			Host.Wait(18f);
			Assert.Equal(40, Stock(Goods.Wheat));
			// Clicking the good again resumes it, and 8 seconds is enough for exactly one batch:
			// 40 becomes 50.
			Do("click Goods(Wheat)", "wait 8");
			Assert.False(Shown("GoodsStopped"));
			Assert.Equal(50, Stock(Goods.Wheat));
		}

		[Fact]
		public void LoadingASaveDoesNotCountTheStockTwice() {
			Level("Level2");
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			// goods and gold saved at 0 show 0 again, not the level's start amount
			ControllerTrading.DecreaseGoods(Goods.Stone, 60);
			ControllerTrading.DecreaseGoods(Goods.Gold, Gold);
			// The load needs the save to finish first, so the wait between them matters, and the
			// confirmation click is needed before the level reloads.
			Do("click Save", "wait 1.5", "click Load", "click LoadYes", "wait 3");
			Assert.NotNull(At(48, 47));
			Assert.Equal(60, ControllerTrading.WarehouseAmountGoods);
			string hud = Host.Show();
			Assert.Contains("number Gold: 0\n", hud);
			Assert.Contains("number Amount(Stone): 0\n", hud);
			Assert.True(Shown("Capacity0") && !Shown("Capacity1"));
		}

		[Fact]
		public void FactoryStopsWithoutRoadPathInputsOrRoomAndItsPanelSaysWhy() {
			Level("Level2");
			Build("BuildBasic", "BuildMill", 45, 45);
			Build("BuildBasic", "BuildMill", 49, 45);
			// The mill at 45 45 has neither a road nor a path to a warehouse, so its panel lists
			// both reasons.
			Do("map 45 45");
			Assert.True(Shown("FactoryStopped") && Shown("FactoryLine0(NoRoad)") && Shown("FactoryLine1(NoPathToWarehouse)"));
			Assert.True(((BaseBuilding)At(45, 45)).prevent.renderer.enabled);
			// The second mill has a road but no warehouse path, so its panel shows a single line.
			Do("click FactoryClose", "map 49 45");
			Assert.True(Shown("FactoryLine0(NoPathToWarehouse)"));
			Assert.DoesNotContain("FactoryLine1", Host.Show());
			Do("click FactoryClose");
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			// Taking 35 of the 40 wheat leaves 5, which is fewer than the mill needs for a batch.
			ControllerTrading.DecreaseGoods(Goods.Wheat, 35);
			Do("wait 8", "map 49 45");
			Assert.True(Shown("FactoryLine0(NoGoods)"));
			Assert.NotNull(Host.Find("FactoryGoods3(Wheat)"));
			// the mill takes 10 wheat for a batch, then its flour finds no room
			ControllerTrading.IncreaseGoods(Goods.Wheat, 325);
			Do("click FactoryClose", "wait 16");
			Assert.True(Shown("FullWarehouse"));
			Do("click AttentionOk", "map 49 45");
			Assert.True(Shown("FactoryLine0(FullWarehouse)"));
			Assert.Equal(0, Stock(Goods.Flour));
		}

		[Fact]
		public void SellByCaravanAndBuyByShip() {
			Level("Level2");
			Build("BuildBasic", "BuildWarehouse", 49, 48);
			Build("BuildBasic", "BuildTraders", 49, 52);
			Build("BuildBasic", "BuildHarbour", 59, 43);
			Do("map 49 52", "click TradeSell", "click TradeWheat", "click TradeOk", "click Trade");
			// The sale reserves 10 wheat as soon as the caravan leaves, taking the stock from 40
			// to 30.
			Assert.Equal(30, Stock(Goods.Wheat));
			Assert.NotNull(Host.Find("Trader0(CaravanAway)"));
			Do("click Trader1", "click TradeBuy", "click TradeStone", "click TradeOk", "wait 30");
			// Buying 10 stone by ship costs 130 gold, and the stone goes from 60 to 70.
			Assert.Equal(2150 - 130, Gold);
			Assert.Equal(70, Stock(Goods.Stone));
			Do("wait 10", "click Trade");
			Assert.Equal(2020 + 15, Gold);
			Assert.NotNull(Host.Find("Trader0(Caravan)"));
			Assert.NotNull(Host.Find("Trader1(Ship)"));
		}

		[Fact]
		public void TheSeventhTradingBuildingIsRefusedUnpaidAndTheTradersListStillOpens() {
			Level("Sandbox");
			Build("BuildBasic", "BuildHarbour", 59, 43);
			// Five traders at z 42 to 50, plus the harbour, make six trading buildings.
			for (int z = 42; z <= 50; z += 2) {
				Build("BuildBasic", "BuildTraders", 49, z);
			}
			// Gold is read before the refused build, to show the seventh building is never
			// charged.
			int gold = Gold;
			Build("BuildBasic", "BuildTraders", 49, 54);
			Assert.True(Shown("MaximumBuilding"));
			Assert.Null(At(49, 54));
			Assert.Equal(gold, Gold);
			Do("click AttentionOk", "click Trade");
			Assert.NotNull(Host.Find("Trader5(Caravan)"));
		}

		[Fact]
		public void TradingRefusesShortGoodsMoreBlocksAndMissingGoldAndReturnsReservedGoods() {
			Level("Level2");
			Build("BuildBasic", "BuildTraders", 49, 52);
			ControllerTrading.DecreaseGoods(Goods.log, 15);
			// The 5 remaining logs are refused. Of the four stone clicks, three reserve 10 each,
			// taking stone from 60 to 30.
			Do("map 49 52", "click TradeSell", "click Tradelog", "click TradeStone", "click TradeStone", "click TradeStone", "click TradeStone");
			Assert.Equal(5, Stock(Goods.log));
			Assert.Equal(30, Stock(Goods.Stone));
			Do("click TradeCancel");
			Assert.DoesNotContain("CaravanSlot", Host.Show());
			Do("click TradeClose");
			// Closing after the cancel puts the 30 reserved stone back.
			Assert.Equal(60, Stock(Goods.Stone));
			// 2690 is taken so that 10 gold remains, too little to buy wheat.
			ControllerTrading.DecreaseGoods(Goods.Gold, 2690);
			Do("map 49 52", "click TradeBuy", "click TradeWheat", "click TradeOk");
			Assert.True(Shown("NoGoods"));
			Assert.Equal(10, Gold);
			Assert.False(((BaseTrading)At(49, 52)).Trading);
		}
	}
}
