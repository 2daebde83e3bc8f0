/*
 * Holds the starting state of a level. Start hands the starting gold and stock to
 * ControllerTrading, and the static `_this`, set in Awake and cleared in OnDestroy, lets
 * BaseBuilding read PrefectON.
 */
using UnityEngine;

public class BalanceGame : MonoBehaviour {
	
	public int gold;
	/// <summary>
	/// Indexed by the integer value of Goods, because Start casts each index to Goods; the order
	/// must match that enum.
	/// </summary>
	public int[] goodsInLevel = new int[22];
	
	public bool[] elementPanelBasicObjects;
	public bool[] elementPanelInfrastructure;
	public bool[] elementPanelSpecialBuildings;
	
	public bool[] goodsInTradePanel;
	
	public int cesarCredit;
	
	public bool isBanditsInLevel;
	
	public int homeMaxLevel;
	
	public bool prefectON = true;
	
	public PanelScreenMission.Mission[] missions;
	public int[] missionlevelHouse;
	public int[] missionAmound;
	public Goods[] missionGoods;
	
	public static BalanceGame _this;
	
	void Awake() {
		_this = this;
	}
	
	void OnDestroy() {
		_this = null;
	}
	
	void Start() {
		// Gold is set outright, while each positive goodsInLevel entry is passed to IncreaseGoods;
		// entries of zero or less are skipped.
		ControllerTrading.SetGold(gold);
		for (int i = 0; i < goodsInLevel.Length; i++) {
			if (goodsInLevel[i] > 0) {
				ControllerTrading.IncreaseGoods((Goods)i, goodsInLevel[i]);
			}
		}
	}
	
	/// <summary>
	/// This throws if no BalanceGame is alive, since `_this` is null outside its lifetime.
	/// </summary>
	public static bool PrefectON { get { return _this.prefectON; } }
	
}
