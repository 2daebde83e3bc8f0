/*
 * Asks whether to send a mission, and pauses time while it is open. Send forwards to the stored
 * PanelScreenMission's ClickSend, then closes. Every close path goes through CloseDefault, which
 * lifts the pause.
 */
using UnityEngine;

public class PanelQuestionMission : MGUIPanel {

	#region Private fields
	PanelScreenMission mission;
	#endregion
	
	#region Awake/Start
	protected override void Start() {
		base.Start();
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += Send;
		buttons[2].eventPushOnButton += CloseDefault;
		Sound.Play(SoundBase.eventSound);
		TimePause.Pause = true;
	}

	#endregion
	
	#region Buttons event
	void Send(MGUIButton button) {
		mission.ClickSend(null);
		CloseDefault(null);
	}

	protected override void CloseDefault (MGUIButton button) {
		TimePause.Pause = false;
		base.CloseDefault(button);
	}
	
	#endregion
	
	#region Load behavior
	public static void LoadPanel(PanelScreenMission m) {
		GameObject panel = MonoBehaviour.Instantiate(MGUIPanelLoader._this.prefPanelQuestionMission) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = MGUIPanelLoader._this.prefPanelQuestionMission.transform.localPosition;
		panel.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelQuestionMission.transform.localEulerAngles;
		panel.transform.localScale = MGUIPanelLoader._this.prefPanelQuestionMission.transform.localScale;
		PanelQuestionMission p = panel.GetComponent<PanelQuestionMission>();
		// The mission is assigned right after Instantiate, before Start runs, so Send always has
		// its target.
		p.mission = m;
	}
	
	#endregion
}
