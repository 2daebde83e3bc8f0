/*
 * Save and load buttons. After a save, both stay blocked for about one second while Update counts
 * timerToShow down.
 */
using UnityEngine;

public class PanelSaveLoad : MonoBehaviour {

	public MGUIButton[] buttons;

	private float timerToShow = 0;

	void Start() {
		buttons[0].eventPushOnButton += ClickSave;
		buttons[1].eventPushOnButton += ClickLoad;
		// timerToShow is 0 here, so Update never lifts this block.
		if ( ! ControllerSave.IsPanelSaveLoad || Scenes.DEMO_MODE ) {
			BlockButtons = true;
		}
	}

	void Update() {
		if ( timerToShow > 0 ) {
			// Counts down and tests in one step; resetting to 0 stops the countdown after
			// unblocking.
			if ( ( timerToShow -= Time.deltaTime ) <= 0 ) {
				timerToShow = 0;
				BlockButtons = false;
			}
		}
	}

	void ClickSave(MGUIButton b) {
		ControllerSave.SaveLevel();
		BlockButtons = true;
		timerToShow = 1;
	}

	void ClickLoad(MGUIButton b) {
		PanelQuestionLoad.LoadPanel();
	}

	private bool BlockButtons {
		set {
			buttons[0].BlockButton = value;
			buttons[1].BlockButton = value;
		}
	}

}
