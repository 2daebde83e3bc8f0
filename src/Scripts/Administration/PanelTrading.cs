/*
 * Trading panel where the player reserves blocks of goods for a caravan (3 blocks) or a ship (5
 * blocks) and sends them off. LoadPanel sets the buying or selling mode, the caravan or ship mode
 * and the trading building, and Start lays out the panel from those flags. Each goods click adds a
 * block and its price to the running cost. OK pays gold for goods when buying, or ships the gold
 * earned when selling.
 */
using UnityEngine;

public class PanelTrading : MGUIPanel {

	#region Const
	const int AMOUNT_GOODS_IN_BLOCK = 10;
	#endregion
	
	#region Public fields
	public Mesh[] meshesGoods;
	
	public Renderer namePanelBuying;
	public Renderer namePanelTrading;
	public Renderer blockBoxForCaravan;
	public Renderer blockBoxForShip;
	public Renderer panelSheep;
	
	public MeshFilter[] blockForCaravan;
	public MeshFilter[] blockForShip;
	
	public MGUIButton[] buttonGoods;
	
	public GameObject prefSheep;
	
	public MGUINumberCollectionLine numPrice;
	public MGUINumberCollectionLine numCost;
	

	#endregion
	
	#region Private fields
	bool modeBuying;
	bool modeCaravan;
	
	/// <summary>
	/// Number of blocks reserved so far, and also the next free slot in reserveGoods, whose 5 slots
	/// match the ship maximum.
	/// </summary>
	int ticBlock;
	int cost;
	
	/// <summary>
	/// Set once a selling click has taken stock, so ReturnGoods knows there is stock to give back.
	/// </summary>
	bool returnGoods;
	
	Goods[] reserveGoods = new Goods[5];
	
	BaseTrading buildingTrading;
	
	#endregion
	
	#region Awake/Start
	protected override void Start() {
		base.Start();
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += ClickOnCansel;
		buttons[2].eventPushOnButton += ClickOnOk;
		for(int i = 0;i < buttonGoods.Length;i++) {
			buttonGoods[i].eventPushOnButton += ClickOnGoods;
			buttonGoods[i].eventCursorOnButton += CursorOnGoods;
			buttonGoods[i].eventCursorOutButton += CursorOutGoods;
		}
		UpdatePanelForMode();
		UpdateBottons();
	}
	
	#endregion
	
	#region Events
	void ClickOnGoods(MGUIButton b) {
		// The first reserved block unlocks cancel and OK, which stay blocked while nothing is
		// reserved.
		if(ticBlock == 0) {
			buttons[1].BlockButton = false;
			buttons[2].BlockButton = false;
		}
		AddCost(b.ButtonID);
		reserveGoods[ticBlock] = (Goods)b.ButtonID;
		ticBlock++;
		// Selling removes the block from stock at once, so UpdateBottons can block goods with less
		// than a full block left, and ReturnGoods can restore the stock on cancel or close.
		if(!modeBuying) {  
			returnGoods = true;
			ControllerTrading.DecreaseGoods((Goods)b.ButtonID,AMOUNT_GOODS_IN_BLOCK);
			if(!ControllerTrading.IsGoods((Goods)b.ButtonID,AMOUNT_GOODS_IN_BLOCK)) {
				numPrice.Clear();
			}
			UpdateBottons();
		} 
		UpdateBlockReserve();
		// A caravan's third click makes ticBlock 3 and locks every goods button until cancel.
		int max = modeCaravan ? 3 : 5;	
		if( ticBlock >= max) {
			numPrice.Clear();
			for(int i = 0;i < buttonGoods.Length; i++) {
				buttonGoods[i].BlockButton = true;
			}
		}
	}
	
	void CursorOnGoods(MGUIButton b) {
		int colorLine = 0;
		int price = GetPrice(b.ButtonID);
		if(modeBuying && !ControllerTrading.IsGoods(Goods.Gold,price)) {
			colorLine = 1;
		}
		numPrice.SetNumber(price,colorLine);	
	}
	
	void CursorOutGoods(MGUIButton b) {
		numPrice.Clear();
	}
	
	void ClickOnCansel(MGUIButton b) {
		buttons[1].BlockButton = true;
		buttons[2].BlockButton = true;
		ReturnGoods();
		// The count is reset only after ReturnGoods, because ReturnGoods uses ticBlock to know how
		// many blocks to restore.
		ticBlock = cost = 0;
		numCost.Clear();
		UpdateBottons();
		UpdateBlockReserve();
	}
	
	void ClickOnOk(MGUIButton b) {
		if(modeBuying) {
			// If the gold is short, an attention panel opens and the reservation stays in place.
			if(ControllerTrading.IsGoods(Goods.Gold,cost)) {
				Sound.Play(SoundBase.coins);
				TradingPack pack = new TradingPack();
				for(int i = 0;i < ticBlock;i++) {
					pack.Add(reserveGoods[i],AMOUNT_GOODS_IN_BLOCK);
				}
				ControllerTrading.DecreaseGoods(Goods.Gold,cost);
				buildingTrading.Trading = true;
				if(modeCaravan) {
					CaravanCreator.StartCaravanInCity(buildingTrading,pack);
				} else {
					Ship.Activate(prefSheep,true,buildingTrading,pack); 
				}
				CloseDefault(null);
			} else {
				PanelAttention.LoadPanel(PanelAttention.Attention.NoGoods);
			}
		}
		// The gold entry equals the summed sale prices. The goods have already left stock, so
		// clearing returnGoods stops CloseDefault from giving them back.
		if(!modeBuying) {
			TradingPack pack = new TradingPack();
			pack.Add(Goods.Gold,cost);
			buildingTrading.Trading = true;
			if(modeCaravan) {
				CaravanCreator.StartCaravanOutCity(buildingTrading,pack);
			} else {
				Ship.Activate(prefSheep,false,buildingTrading,pack); 
			}
			returnGoods = false;
			CloseDefault(null);
		}
	}

	#endregion
	
	#region Private medods
	void UpdatePanelForMode() {
		buttons[1].BlockButton = true;
		buttons[2].BlockButton = true;
		
		
		namePanelBuying.enabled = modeBuying;
		namePanelTrading.enabled = !modeBuying;
		panelSheep.enabled = !modeCaravan;
		blockBoxForCaravan.enabled = modeCaravan;
		blockBoxForShip.enabled = !modeCaravan;
	}
	
	void UpdateBottons() {
		// In selling mode button i is treated as Goods value i and is enabled only while stock
		// holds a full block. In buying mode a balance table decides which goods are offered.
		if(!modeBuying) {
			for(int i = 0;i < buttonGoods.Length;i++) {
				buttonGoods[i].BlockButton = !ControllerTrading.IsGoods((Goods)i,AMOUNT_GOODS_IN_BLOCK);
			}
		}
		if(modeBuying) {
			for(int i = 0;i < BalanceGame._this.goodsInTradePanel.Length;i++) {
				buttonGoods[i].BlockButton = !BalanceGame._this.goodsInTradePanel[i];
			}
		}
	}
	
	void UpdateBlockReserve() {
		for(int i = 0;i < blockForShip.Length;i++) {
			blockForShip[i].renderer.enabled = false;
		}		
		for(int i = 0;i < blockForCaravan.Length;i++) {
			blockForCaravan[i].renderer.enabled = false;
		}
		// Shows the first ticBlock slots of the active box, each with the mesh of the good
		// reserved there, found by its Goods value.
		if(modeCaravan) {
			for(int i = 0;i < blockForCaravan.Length;i++) {
				if(i < ticBlock) {
					blockForCaravan[i].mesh = meshesGoods[(int)reserveGoods[i]];
					blockForCaravan[i].renderer.enabled = true;
				} 
			}
		}
		if(!modeCaravan) {
			for(int i = 0;i < blockForShip.Length;i++) {
				if(i < ticBlock) {
					blockForShip[i].mesh = meshesGoods[(int)reserveGoods[i]];
					blockForShip[i].renderer.enabled = true;
				}
			}	
		}
	}
	
	void ReturnGoods() {
		if(returnGoods) {
			returnGoods = false;
			if(!modeBuying) {
				for(int i = 0;i < ticBlock;i++) {
					ControllerTrading.IncreaseGoods(reserveGoods[i],AMOUNT_GOODS_IN_BLOCK);
				}
			} 
		}
	}
	
	void AddCost(int iGoods) {
		cost += GetPrice(iGoods);
		int colorLine = 0;
		if(modeBuying && !ControllerTrading.IsGoods(Goods.Gold,cost)) {
			colorLine = 1;
		}
		numCost.SetNumber(cost,colorLine);
	}
	
	int GetPrice(int ig) {
		int price = 0;
		if(modeBuying) {
			price = BalanceCollections._this.priceGoodsBuy[ig];
		} else {
			price = BalanceCollections._this.priceGoodsSale[ig];
		}
		return price;
	}
	
	#endregion
	
	protected override void CloseDefault (MGUIButton button) {
		ReturnGoods();
		base.CloseDefault(button);
	}
	
	#region Load behavior
	/// <summary>
	/// The fields are set right after Instantiate returns. Unity calls Start later, so
	/// UpdatePanelForMode already sees these modes.
	/// </summary>
	public static void LoadPanel(bool modeBuying,bool modeCaravan,BaseTrading bt) {
		GameObject panel = MonoBehaviour.Instantiate(MGUIPanelLoader._this.prefPanelTrading) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = MGUIPanelLoader._this.prefPanelTrading.transform.localPosition;
		panel.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelTrading.transform.localEulerAngles;
		panel.transform.localScale = MGUIPanelLoader._this.prefPanelTrading.transform.localScale;
		PanelTrading pt = panel.GetComponent<PanelTrading>();
		pt.modeBuying = modeBuying;
		pt.modeCaravan = modeCaravan;
		pt.buildingTrading = bt;
	}
	
	#endregion
}
