/*
 * Represents a gold cost attached to a structure. It tests affordability against
 * ControllerTrading's gold, deducts the cost (optionally times a number of copies), and refunds a
 * percentage when the structure is removed.
 */
using UnityEngine;

public class BalancePrice : MonoBehaviour {
	
	public int gold;
	public bool returnGoodsPastDestroy = true;
	
	public void ReturnGoodsPastDestroy() {
		if (returnGoodsPastDestroy) {
			// Example: gold 100 with a 50 percent return gives 0.5, so 50 gold comes back; the int
			// cast truncates, so 33 percent of 10 gives 3.
			float returnP = (float)BalanceCollections.ReturnPercentPriceForDestroy / 100f;
			int amount = (int)((float)gold * returnP);
			ControllerTrading.IncreaseGoods(Goods.Gold, amount);
		}
	}
	
	public bool IsPrice() {
		if (gold <= ControllerTrading.GetAmountGoods(Goods.Gold)) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool IsPrice(int amountCopy) {
		// Compares the total for amountCopy copies; for example, 3 copies at 40 need at least 120
		// gold.
		if ((gold * amountCopy) <= ControllerTrading.GetAmountGoods(Goods.Gold)) {
			return true;
		} else {
			return false;
		}
	}
	
	public void DecGoods() {
		ControllerTrading.DecreaseGoods(Goods.Gold, gold);
	}
	
	public void DecGoods(int amountCopy) {
		ControllerTrading.DecreaseGoods(Goods.Gold, (gold * amountCopy));
	}
	
}
