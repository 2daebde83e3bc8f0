/*
 * Asks whether to quit the game. Yes hides the panel's renderers, blocks the Yes and cancel
 * buttons, starts the screen fade and stops the music. Update then waits for the fade to finish
 * before calling Application.Quit. Closing reopens PanelMenu only when the panel was loaded with
 * inGameLevel set, then destroys the panel's object without calling the base close.
 */
using UnityEngine;

public class PanelQuestionExitGame : MGUIPanel {

	#region Private fields
	bool inGameLevel;
	bool startEndFade;
	#endregion
	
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
		ScreenFade.Fade = true;
		startEndFade = true;
		ControllerMusic.ExitGame();
	}
	
	protected override void Update () {
		base.Update();
		if(startEndFade &&  !ScreenFade.Playing) {
			// The flag is cleared before quitting, so Quit is requested only once.
			startEndFade = false;
			Application.Quit();
		}
	}

	protected override void CloseDefault (MGUIButton button) {
		if(inGameLevel) {
			PanelMenu.LoadPanel();
		}
		Destroy(gameObject);
	}
	
	#endregion
	void HidePanel() {
		Renderer[] rs = GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rs) {
			// The child named "ScreenFade" stays rendered so the fade remains visible while the
			// rest of the panel is hidden.
			if(r.name != "ScreenFade") {
				r.enabled = false;
			}
		}
	}
	
	#region Load behavior
	public static void LoadPanel(GameObject prefPanel,bool inGameLevel) {
		GameObject panel = MonoBehaviour.Instantiate(prefPanel) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = prefPanel.transform.localPosition;
		panel.transform.localEulerAngles = prefPanel.transform.localEulerAngles;
		panel.transform.localScale = prefPanel.transform.localScale;
		PanelQuestionExitGame p = panel.GetComponent<PanelQuestionExitGame>();
		p.inGameLevel = inGameLevel;
	}
	
	#endregion
}
