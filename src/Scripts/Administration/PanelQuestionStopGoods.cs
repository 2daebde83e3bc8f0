/*
 * Asks whether to stop producing one kind of goods. LoadPanel stores the goods and the list
 * element that opened the panel. Stop tells ControllerTrading to stop producing those goods, turns
 * on the element's stopCreate, then closes.
 */
using UnityEngine;

public class PanelQuestionStopGoods : MGUIPanel {

	#region Private fields
	Goods goods;
	PanelScreenGoodsElement element;
	#endregion
	
	#region Awake/Start
	protected override void Start() {
		base.Start();
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += Stop;
		buttons[2].eventPushOnButton += CloseDefault;
		Sound.Play(SoundBase.eventSound);
	}

	#endregion
	
	#region Event
	void Stop(MGUIButton button) {
		ControllerTrading.StopCreateGoods(goods);
		element.stopCreate.enabled = true;
		CloseDefault(null);
	}

	protected override void CloseDefault (MGUIButton button) {
		// Passes the close on to the base panel unchanged.
		base.CloseDefault(button);
	}
	
	#endregion
	
	#region Load behavior
	public static void LoadPanel(Goods g,PanelScreenGoodsElement e) {
		GameObject panel = MonoBehaviour.Instantiate(MGUIPanelLoader._this.prefPanelQuestionStopGoods) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = MGUIPanelLoader._this.prefPanelQuestionStopGoods.transform.localPosition;
		panel.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelQuestionStopGoods.transform.localEulerAngles;
		panel.transform.localScale = MGUIPanelLoader._this.prefPanelQuestionStopGoods.transform.localScale;
		PanelQuestionStopGoods p = panel.GetComponent<PanelQuestionStopGoods>();
		p.goods = g;
		p.element = e;
	}
	
	#endregion
}
