/*
 * Represents a cost in several goods, kept as parallel arrays goods and amount. It checks stock
 * per entry, deducts or adds the whole list, and refunds a percentage on removal.
 */
using UnityEngine;

public class BalancePriceGoods : MonoBehaviour {
	
	public Goods[] goods;
	public int[] amount;
	public bool returnGoodsPastDestroy = true;
	
	public bool IsPrice() {
		// Fails at the first good whose stock is short; an empty list counts as affordable.
		for (int i = 0; i < goods.Length; i++) {
			if (amount[i] > ControllerTrading.GetAmountGoods(goods[i])) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// i indexes both arrays, so it must be below goods.Length and amount.Length.
	/// </summary>
	public bool IsPrice(int i) {
		if (amount[i] > ControllerTrading.GetAmountGoods(goods[i])) {
			return false;
		} else {
			return true;
		}
	}
	
	public void DecGoods() {
		for (int i = 0; i < goods.Length; i++) {
			ControllerTrading.DecreaseGoods(goods[i], amount[i]);
		}
	}
	
	public void IncGoods() {
		for (int i = 0; i < goods.Length; i++) {
			ControllerTrading.IncreaseGoods(goods[i], amount[i]);
		}
	}
	
	public void ReturnGoodsPastDestroy() {
		if (returnGoodsPastDestroy) {
			for (int i = 0; i < goods.Length; i++) {
				// Each entry truncates on its own: 25 percent of 3 gives 0, so small amounts may
				// return nothing.
				float returnP = (float)BalanceCollections.ReturnPercentPriceForDestroy / 100f;
				int amountCopy = (int)((float)amount[i] * returnP);
				ControllerTrading.IncreaseGoods(goods[i], amountCopy);
			}
		}
	}
	
}
