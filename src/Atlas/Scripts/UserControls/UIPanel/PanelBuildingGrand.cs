/*
 * Drives a three-stage upgrade panel for a grand building, where frameBuilding (0 to 2) selects
 * the current stage. Buttons 1 to 3 stand for the stages, and Activate unblocks only the current
 * one and sets its mesh. Hovering a stage button shows its gold and stone price. PickingButton
 * marks activeBut each time it fires, and Update clears the price once a frame passes without that
 * mark. Pushing pays the price and advances the stage, or reports missing goods. SetBuilding must
 * come before Activate, since every handler reads building.
 */
using UnityEngine;

public class PanelBuildingGrand : MGUIPanel {
	
	public Mesh[] meshs;
	
	public MGUINumberCollectionLine numberPriceGold;
	public MGUINumberCollectionLine numberPriceStone;
	
	private BuildingGrand building;
	private bool activeBut;
	private bool setNumPrice;
	/// <summary>
	/// The price of the current stage, chosen by UpdatePrice from frameBuilding.
	/// </summary>
	private BalancePriceGoods priceBut;

	public GameObject prefPointer;
	private GameObject pointer;
	
	protected override void Start () {
		base.Start();

		buttons[0].eventPushOnButton += CloseDefault;
		
		for (int i=1; i<4; i++) {
			buttons[i].eventCursorOnButton += PushPanelButton;
			buttons[i].eventPickingOfButton += PickingButton;
			buttons[i].eventPushOnButton += PushStandartBuildButton;
		}
		
	}
	
	/// <summary>
	/// activeBut is read before it is reset. The shown price survives only while PickingButton sets
	/// the flag again between Updates. On the first Update without it, the numbers are cleared and
	/// setNumPrice stops further clears.
	/// </summary>
	protected override void Update () {
		base.Update();
		
		if (!activeBut && setNumPrice) {
			ResetPrice();
			setNumPrice = false;
		}
			
		activeBut = false;
		
	}
	
	private void UpdateTimerTrading() {
		if (activeBut && priceBut != null) {
			UpdateNumbers(priceBut);
		} 
	}
	
	/// <summary>
	/// The price is refreshed before checking, so it always matches the current stage. On success,
	/// frameBuilding goes up by one through SetFrameBuilding and the goods are taken. The panel
	/// closes whether or not the stage was paid.
	/// </summary>
	private void PushStandartBuildButton (MGUIButton mgb) {
		
		UpdatePrice();
		if (priceBut.IsPrice()) {
			building.SetFrameBuilding = building.frameBuilding + 1;
			Sound.Play(SoundBase.buildGrand);
			priceBut.DecGoods();
			CloseDefault(null);
		} else {
			
			// Index 0 is the part shown as gold and index 1 the part shown as stone. When only the
			// stone part is short, the generic attention panel opens; any other shortfall goes to
			// ControllerTrading.NoGoods.
			if (priceBut.IsPrice(0) && !priceBut.IsPrice(1)) {
				PanelAttention.LoadPanel(PanelAttention.Attention.NoGoods);
			} else {
				ControllerTrading.NoGoods();
			}
			CloseDefault(null);
		}
	}
	
	private void PickingButton (MGUIButton mgb, float f) {
		activeBut = true;
	}
	
	private void PushPanelButton (MGUIButton mgb) {
		SetPrice();
		setNumPrice = true;
	}
	
	private void SetPrice() {
		UpdatePrice();
		UpdateNumbers(priceBut);
	}
	
	/// <summary>
	/// Stages 0, 1 and 2 map to priceFrame1, priceFrame2 and priceFrame3. Any other value leaves
	/// priceBut as it was.
	/// </summary>
	private void UpdatePrice() {
		if (building.frameBuilding == 0) {
			priceBut = building.priceFrame1;
		}
		if (building.frameBuilding == 1) {
			priceBut = building.priceFrame2;
		}
		if (building.frameBuilding == 2) {
			priceBut = building.priceFrame3;
		}
	}
		
	/// <summary>
	/// The second argument is 1 for a price part that is not met and 0 for one that is. For
	/// example, gold met and stone short gives gold 0 and stone 1.
	/// </summary>
	private void UpdateNumbers(BalancePriceGoods price) { 
		
		int j = 0;
		if (!price.IsPrice(0)) j = 1; 
		numberPriceGold.SetNumber(price.amount[0], j);
		
		if (!price.IsPrice(1)) j = 1; else j = 0;
		numberPriceStone.SetNumber(price.amount[1], j);
	}
	
	private void ResetPrice() {
		numberPriceGold.Clear();
		numberPriceStone.Clear();
	}
	
	/// <summary>
	/// Removes the map pointer spawned by SetBuilding before the panel itself closes.
	/// </summary>
	protected override void CloseDefault (MGUIButton button) {
		if (pointer != null) Destroy(pointer);
		base.CloseDefault(button);
	}
	
	/// <summary>
	/// Spawns the pointer marker at the building's position; CloseDefault destroys it.
	/// </summary>
	public void SetBuilding(BuildingGrand b) {
		building = b;
		
		pointer = (GameObject)Instantiate(prefPointer);
		pointer.transform.position = building.GetTransform.position;
	}
	
	/// <summary>
	/// Each stage has one unblocked button. Stages before it use meshs[3], stages after it use
	/// meshs[4], and the current stage uses meshs[0], meshs[1] or meshs[2].
	/// </summary>
	private void Activate() {
		if (building.frameBuilding == 0) {
			buttons[1].BlockButton = false;
			buttons[2].BlockButton = true;
			buttons[3].BlockButton = true;
			buttons[1].SetMesh(meshs[0]);
			buttons[2].SetMesh(meshs[4]);
			buttons[3].SetMesh(meshs[4]);
		}
		if (building.frameBuilding == 1) {
			buttons[1].BlockButton = true;
			buttons[2].BlockButton = false;
			buttons[3].BlockButton = true;
			buttons[1].SetMesh(meshs[3]);
			buttons[2].SetMesh(meshs[1]);
			buttons[3].SetMesh(meshs[4]);
		}
		if (building.frameBuilding == 2) {
			buttons[1].BlockButton = true;
			buttons[2].BlockButton = true;
			buttons[3].BlockButton = false;
			buttons[1].SetMesh(meshs[3]);
			buttons[2].SetMesh(meshs[3]);
			buttons[3].SetMesh(meshs[2]);
		}
	}
	
	/// <summary>
	/// A building at stage 3 or above opens no panel.
	/// </summary>
	public static void LoadPanel(BuildingGrand building) {
		if (building.frameBuilding < 3) {
	        GameObject ps = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelBuildingGrand);
	        ps.transform.parent = Camera.main.transform;
	        ps.transform.localPosition = MGUIPanelLoader._this.prefPanelBuildingGrand.transform.localPosition;
	        ps.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelBuildingGrand.transform.localEulerAngles;
	        ps.transform.localScale = MGUIPanelLoader._this.prefPanelBuildingGrand.transform.localScale;
	        PanelBuildingGrand panel = ps.GetComponent<PanelBuildingGrand>();
			panel.SetBuilding(building);
			panel.Activate();
		}
	}
}
