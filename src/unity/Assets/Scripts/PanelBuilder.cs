/*
 * Base build-menu panel. While a button is hovered it shows that button's info and the structure's
 * gold price. Pressing a standard button starts placement if the price is affordable, or reports
 * missing goods otherwise, and closes the panel either way. Start wires the button events, then
 * reorders the buttons so unblocked ones take the first slots. The price display is cleared in the
 * first Update where no button has reported picking.
 */
using UnityEngine;

public class PanelBuilder : MGUIPanel {

	public PanelButtonBuilder[] buildButtons;

	public MGUINumberCollectionLine numberPriceGold;
	
	public Renderer infoClose;
	
	private MarkForBuild mfb;
	
	private GameObject prefBuild;
	
	/// <summary>
	/// Set by PickingButton and reset at the end of each Update; setNumPrice marks that a price is
	/// currently drawn.
	/// </summary>
	protected bool activeBut = false;
	protected bool setNumPrice = false;
	
	protected BalancePrice priceBut;
	
	private Vector3[] posButtons;
	
	
	protected override void Start() {
		
		
		posButtons = new Vector3[buildButtons.Length];
		
		for (int i=0; i<buildButtons.Length; i++ ) {
			posButtons[i] = buildButtons[i].GetTransform.localPosition;
		}
		
		
		
		base.Start();
		
		foreach (PanelButtonBuilder pb in buildButtons) {
			
			pb.eventCursorOnButton += PushPanelButton;
			pb.eventCursorOutButton += PushPanelOutButton;
			
			pb.eventPickingOfButton += PickingButton;
			
			pb.infoPanel.ShowChildrens = false;
			
			if ( !pb.notStandartProcesBuild ) {
				pb.eventPushOnButton += PushStandartBuildButton;
			}
			
		}
		
		buttons[0].eventPushOnButton += CloseDefault;
		
		
		int swap = 0; // индекс последнего блокированного
		
		// перемещение в начало активных, в конец заблокированных
		for (int i=0; i<buildButtons.Length; i++) {
			
			
			if ( !buildButtons[i].BlockButton ) {
				
				buildButtons[swap].GetTransform.localPosition = posButtons[i];
				buildButtons[i].GetTransform.localPosition = posButtons[swap];
				
				PanelButtonBuilder swapPB = buildButtons[swap];
				buildButtons[swap] = buildButtons[i];
				buildButtons[i] = swapPB;
				
				swap ++;
				
			}
			
		}
			
		
	}
	
	
	protected override void Update () {
		
		base.Update ();
		
		if ( !activeBut && setNumPrice ) {
			ResetPrice();
			setNumPrice = false;
		}
		
		activeBut = false;
		
	}
	
	private void PickingButton(MGUIButton mgb, float f) {
		activeBut = true;
		
	}
	
	
	private void UpdateTimerTrading() {
		
		if ( activeBut && priceBut != null ) {
		
			UpdateNumbers(priceBut);
			
		}
	}
	
	private void PushStandartBuildButton(MGUIButton mgb) {
		
		
		
		priceBut = ((PanelButtonBuilder)mgb).prefBuild.GetComponent<BaseStructure>().price;
		if ( priceBut.IsPrice() ) {
			BuilderStructure.Activate(((PanelButtonBuilder)mgb).prefBuild);
			
			CloseDefault(null);
		}else {
			
			ControllerTrading.NoGoods();
			
			CloseDefault(null);
		}
	}
	
	protected virtual void PushPanelButton(MGUIButton mgb) {
		
		
		((PanelButtonBuilder)mgb).infoPanel.ShowChildrens = true;
	
		SetPrice(mgb);
		setNumPrice = true;
	}
	
	protected virtual void PushPanelOutButton(MGUIButton mgb) {
		
		((PanelButtonBuilder)mgb).infoPanel.ShowChildrens = false;
	}
	
	
	
	private void SetPrice(MGUIButton mgb) {
		
		infoClose.enabled = false;
		
		priceBut = ((PanelButtonBuilder)mgb).prefBuild.GetComponent<BaseStructure>().price;
		
		UpdateNumbers(priceBut);
		
		
	}
	
	
	private void UpdateNumbers(BalancePrice price) {
		
		int gold = 0;
		
		// The flag is 1 when the gold price exceeds the current stock, e.g. a price of 50 with 30
		// gold gives 1.
		gold = (price.gold > ControllerTrading.GetAmountGoods(Goods.Gold)) ? 1 : 0;
		
		numberPriceGold.SetNumber(price.gold, gold);
		
	}
	
	
	private void ResetPrice() {
		
		numberPriceGold.Clear();
		
		infoClose.enabled = true;
	}
	
	
}
