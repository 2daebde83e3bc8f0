/*
 * Offers a choice between buying and selling at a trading building. Both choices open
 * PanelTrading, with true for buying and false for selling, and pass on the stored caravan mode
 * and building. This panel stays open after either choice; only the third button closes it.
 */
using UnityEngine;

public class PanelSaleOrBuy : MGUIPanel {

	#region Private fields
	bool modeCaravan;
	BaseTrading buildTrading;
	#endregion
	
	protected override void Start() {
		base.Start();
		buttons[0].eventPushOnButton += ClickBuy;
		buttons[1].eventPushOnButton += ClickSale;
		
		buttons[2].eventPushOnButton += CloseDefault;
	}
	
	void ClickBuy(MGUIButton b) {
		PanelTrading.LoadPanel(true,modeCaravan,buildTrading);
	}
	
	void ClickSale(MGUIButton b) {
		PanelTrading.LoadPanel(false,modeCaravan,buildTrading);
	}
	
	#region Load behavior
	public static void LoadPanel(bool modeCaravan,BaseTrading bt) {
		GameObject panel = MonoBehaviour.Instantiate(MGUIPanelLoader._this.prefPanelSaleOrBuy) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = MGUIPanelLoader._this.prefPanelSaleOrBuy.transform.localPosition;
		panel.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelSaleOrBuy.transform.localEulerAngles;
		panel.transform.localScale = MGUIPanelLoader._this.prefPanelSaleOrBuy.transform.localScale;
		PanelSaleOrBuy p = panel.GetComponent<PanelSaleOrBuy>();
		p.modeCaravan = modeCaravan;
		p.buildTrading = bt;
	}
	
	#endregion
}
