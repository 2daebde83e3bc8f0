/*
 * Lists the player's trading buildings as buttons and refreshes them at start and about every 3
 * seconds. Clicking an idle one moves the camera there and opens the sale-or-buy panel.
 */
using UnityEngine;

public class PanelListTraders : MGUIPanel {
	
	public Mesh meshCaravan;
	public Mesh meshShip;
	public Mesh meshGoCaravan;
	public Mesh meshGoShip;
	public MGUIButton[] butTrading;
	float time;

	protected override void Start () {
		
		base.Start();
		
		buttons[0].eventPushOnButton += CloseDefault;
		for (int i=0;i<butTrading.Length; i++) {
			butTrading[i].eventPushOnButton += Click;
		}
		UpdateButtons();
	}
	
	protected override void Update () {
		base.Update();
		// time grows by each frame's delta. The first frame that pushes it past 3 s resets it to 0
		// and refreshes the buttons.
		if ((time += Time.deltaTime) > 3f) {
			time = 0;
			UpdateButtons();
		}
	}
	
	/// <summary>
	/// Button i stands for listTradingBuilding[i]. Harbors show a ship and trader houses a caravan,
	/// each in a "go" variant while trading. Buttons beyond the list count are left as they were.
	/// </summary>
	private void UpdateButtons() {
		for (int i=0; i < Statistic.Instance.listTradingBuilding.Count; i++) {
			butTrading[i].BlockButton = false;
			if (Statistic.Instance.listTradingBuilding[i].tipStructure == Structures.Harbor) {
				if (!Statistic.Instance.listTradingBuilding[i].Trading) {
					butTrading[i].SetMesh(meshShip);
				} else {
					butTrading[i].SetMesh(meshGoShip);
				}
			}
			if (Statistic.Instance.listTradingBuilding[i].tipStructure == Structures.HouseTraders) {
				if (!Statistic.Instance.listTradingBuilding[i].Trading) {
					butTrading[i].SetMesh(meshCaravan);
				} else {
					butTrading[i].SetMesh(meshGoCaravan);
				}
			}
		}
	}
	
	/// <summary>
	/// ButtonID indexes the trading list, and a click on a building that is trading does nothing.
	/// The camera moves to the building offset by (-5, 5). Harbors open the sale-or-buy panel with
	/// isSale false, every other building with true.
	/// </summary>
	private void Click(MGUIButton b) {
		if (!Statistic.Instance.listTradingBuilding[b.ButtonID].Trading) {
			if (Statistic.Instance.listTradingBuilding[b.ButtonID] != null) {
				ControllerPositionCamera.SetPosition(Statistic.Instance.listTradingBuilding[b.ButtonID].GetVectorMap + new VectorMap(-5, 5));
				
				bool isSale = true;
				if (Statistic.Instance.listTradingBuilding[b.ButtonID].tipStructure == Structures.Harbor) {
					isSale = false;
				}
				PanelSaleOrBuy.LoadPanel(isSale, Statistic.Instance.listTradingBuilding[b.ButtonID]);
			}
			CloseDefault(null);
		}
	}

	public static void LoadPanel() {
        GameObject ps = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelListTraders);
        ps.transform.parent = Camera.main.transform;
        ps.transform.localPosition = MGUIPanelLoader._this.prefPanelListTraders.transform.localPosition;
        ps.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelListTraders.transform.localEulerAngles;
        ps.transform.localScale = MGUIPanelLoader._this.prefPanelListTraders.transform.localScale;
	}
}
