/*
 * Holds inspector data for one house level, reached by index through
 * BalanceCollections.GetBuildBalance. Awake only turns off Unity's immediate-mode GUI layout pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class BalanceBuildHouse : MonoBehaviour {
	
	public Goods[] goods;
	public int[] countGoods;
	public List<Structures> structures;
	
	public int timeForUpdate;
	public int timeForDistroy;
	public int howMuchTax;
	public int howMuchPeople;
	public float timeLine;
	public Structures levelAroundRoad;
	
	public bool gardenStatue;
	
	void Awake() {
		useGUILayout = false;
	}
	
}
