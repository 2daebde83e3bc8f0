/*
 * Exposes global tuning values through static accessors that all read the single instance stored
 * in `_this` by Awake. Every accessor dereferences `_this`, so none may be called before some
 * BalanceCollections has awakened. With several in a scene, the last one to awaken is the one
 * read.
 */
using UnityEngine;
using System.Collections.Generic;

public class BalanceCollections : MonoBehaviour {
	
	public BalanceBuildHouse[] buildHouse;
	public List<Structures> listStructuresForHouse = new List<Structures>();
	public int maxCapacityWarehouse;
	/// <summary>
	/// Stored as a whole percent; BalancePrice and BalancePriceGoods divide it by 100 when
	/// refunding a removed structure.
	/// </summary>
	public int returnPercentPriceForDestroy;
	public float timeToFireBuilding;
	public float secondToRentaTax;
	public float houseSecondToRentaTax;
	/// <summary>
	/// BuilderFire.Create refuses to start another fire once Statistic's countFire reaches this
	/// value.
	/// </summary>
	public int maxFireInMap;
	
	public float timeCreateSoldier;
	public int soldierInBarack;
	
	public Goods[] goodsForBuyingInTradePanel;
	public int[] priceGoodsBuy;
	public int[] priceGoodsSale;
	
	public static BalanceCollections _this;
	
	void Awake() {
		useGUILayout = false;
		_this = this;
	}
	
	/// <summary>
	/// There is no bounds check: level must be a valid index into buildHouse, or the array access
	/// throws.
	/// </summary>
	public static BalanceBuildHouse GetBuildBalance(int level) {
		return _this.buildHouse[level];
	}
	
	public static bool IsStructuresInListForHouse(Structures s) {
		return _this.listStructuresForHouse.Contains(s);
	}
	
	public static int MaxCapacityWarehouse {
		get { return _this.maxCapacityWarehouse; }
	}
	
	public static int ReturnPercentPriceForDestroy {
		get { return _this.returnPercentPriceForDestroy; }
	}
	
	public static float TimeToFireBuilding {
		get { return _this.timeToFireBuilding; }
	}
	
	public static float SecondToRentaTax {
		get { return _this.secondToRentaTax; }
	}
	
	public static float HouseSecondToRentaTax {
		get { return _this.houseSecondToRentaTax; }
	}
	
	public static float TimeCreateSoldier {
		get { return _this.timeCreateSoldier; }
	}
	
	public static int SoldierInBarack {
		get { return _this.soldierInBarack; }
	}
	
}
