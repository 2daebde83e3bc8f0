/*
 * Shows a factory's panel in one of two views: the goods it consumes and produces, or the list of
 * prevents blocking it. LoadPanel clones the prefab under the main camera, copying the prefab's
 * local transform. It then calls SetBuilding, which subscribes Activate to the factory's
 * eventEndMakeGoods, and calls Activate once. Activate repeats every time the factory finishes
 * goods. Buttons 0 and 1 both close the panel, and closing first unsubscribes Activate.
 */
using UnityEngine;

public class PanelBuildingFactory : PanelBuilding {

	BaseFactory building;

	protected override void Start () {
		base.Start();
		
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += CloseDefault;
	}
	
	/// <summary>
	/// The unsubscribe comes before the base close, so the factory's event stops reaching this
	/// panel once it closes.
	/// </summary>
	protected override void CloseDefault (MGUIButton button) {
		building.eventEndMakeGoods -= Activate;
		base.CloseDefault(button);
	}
	
	/// <summary>
	/// The building is stored and subscribed before base.SetBuilding runs; any BaseBuilding passed
	/// here must actually be a BaseFactory or the cast throws.
	/// </summary>
	protected override void SetBuilding(BaseBuilding b) {
		building = (BaseFactory)b;
		building.eventEndMakeGoods += Activate;
		base.SetBuilding(b);
	}
	
	/// <summary>
	/// IsPrevent selects the prevent view; otherwise the production view is shown.
	/// </summary>
	private void Activate() {
		if (building.IsPrevent) {
			ActivatePanelPrevent();
		}
		if (!building.IsPrevent) {
			ActivatePanelOk();
		}
	}
	
	/// <summary>
	/// Input goods fill icons[0] upward and the output always goes to icons[2]. With two inputs
	/// that uses icons 0, 1 and 2. Only button 1 is unblocked in this view.
	/// </summary>
	private void ActivatePanelOk() {
		Clear();
		elements[0].ShowChildrens = true;
		for (int i=0; i < building.balance.typeGoodsForCreationThisFactory.Length; i++) {
			icons[i].SetGoods(building.balance.typeGoodsForCreationThisFactory[i]);
		}
		icons[2].SetGoods(building.balance.typeCreationGoods);
		UpdateNumbers();
		buttons[1].BlockButton = false;
	}
	
	/// <summary>
	/// numbers[0] holds the output amount and numbers[1+i] the amount of input i. With two inputs
	/// that is numbers[1] and numbers[2].
	/// </summary>
	private void UpdateNumbers() {
		for (int i=0; i < building.balance.typeGoodsForCreationThisFactory.Length; i++) {
			numbers[1+i].SetNumber(building.balance.amountGoodsForCreationThisFactory[i], 0);
		}
		numbers[0].SetNumber(building.balance.amountCreationGoods, 0);
	}
		
	/// <summary>
	/// Only button 0 is unblocked here, the reverse of the production view.
	/// </summary>
	private void ActivatePanelPrevent() {
		Clear();
		elements[1].ShowChildrens = true;
		buttons[0].BlockButton = false;
		AddPrevents(building);
	}
	
	public static void LoadPanel(BaseFactory building) {
        GameObject ps = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelBuildingFactory);
        ps.transform.parent = Camera.main.transform;
        ps.transform.localPosition = MGUIPanelLoader._this.prefPanelBuildingFactory.transform.localPosition;
        ps.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelBuildingFactory.transform.localEulerAngles;
        ps.transform.localScale = MGUIPanelLoader._this.prefPanelBuildingFactory.transform.localScale;
        PanelBuildingFactory panel = ps.GetComponent<PanelBuildingFactory>();
		panel.SetBuilding(building);
		panel.Activate();
	}
}
