/*
 * Holds inspector data for one factory: the good it outputs, the inputs consumed per batch as
 * parallel arrays indexed together by BaseFactory, and the cycle length in seconds.
 */
using UnityEngine;

public class BalanceFactory : MonoBehaviour {
	
	public Goods typeCreationGoods;
	public int amountCreationGoods;
	public Goods[] typeGoodsForCreationThisFactory;
	public int[] amountGoodsForCreationThisFactory;
	public float timeLine;
	
}
