/*
 * Asks whether to leave the level for the menu. Yes hides every renderer except the one named
 * "ScreenFade", blocks the Yes and cancel buttons, starts a scene switch to "Menu" and saves the
 * level. Cancelling reopens PanelMenu and destroys this panel. The prefab comes from the shared
 * MGUIPanelLoader instance.
 */
using UnityEngine;

public class PanelQuestionExitToMenu : MGUIPanel {

	#region Awake/Start
	protected override void Start() {
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += Yes;
		buttons[2].eventPushOnButton += CloseDefault;
		Sound.Play(SoundBase.eventSound);
	}

	#endregion
	
	#region Event
	void Yes(MGUIButton button) {
		HidePanel();
		buttons[1].BlockButton = true;
		buttons[2].BlockButton = true;
		ScreenFade.SwitchScene("Menu",false);
		ControllerSave.SaveLevel();
	}

	protected override void CloseDefault (MGUIButton button) {
		PanelMenu.LoadPanel();
		Destroy(gameObject);
	}
	
	#endregion
	
	void HidePanel() {
		Renderer[] rs = GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rs) {
			if(r.name != "ScreenFade") {
				r.enabled = false;
			}
		}
	}
	
	#region Load behavior
	public static void LoadPanel() {
		GameObject pref = MGUIPanelLoader._this.prefPanelQuestionExitToMenu;
		GameObject panel = MonoBehaviour.Instantiate(pref) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = pref.transform.localPosition;
		panel.transform.localEulerAngles = pref.transform.localEulerAngles;
		panel.transform.localScale = pref.transform.localScale;
	}
	
	#endregion
}
