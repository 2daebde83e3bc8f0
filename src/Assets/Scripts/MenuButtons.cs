/*
 * Wires the menu, zoom-out and zoom-in buttons, and blocks each zoom button at its end of the
 * camera size range in CameraOrthographicSize. Each zoom click changes IDOrthographicSize and then
 * refreshes the blocks.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {

	public MGUIButton[] buttons = null;
	private static MenuButtons _this = null;

	void Awake() {
		_this = this;
	}

	void OnDestroy() {
		_this = null;
	}

	void Start() {
		buttons[0].eventPushOnButton += ClickMenu;
		buttons[1].eventPushOnButton += ClickMinus;
		buttons[2].eventPushOnButton += ClickPlus;
		// With Length 4, index 3 blocks plus (3+1 >= 4) and index 0 blocks minus. Start needs
		// CameraOrthographicSize._this to exist already.
		if ( CameraOrthographicSize._this.IDOrthographicSize + 1 >= CameraOrthographicSize._this.Length ) {
			buttons[2].BlockButton = true;
		}
		if ( CameraOrthographicSize._this.IDOrthographicSize == 0 ) {
			buttons[1].BlockButton = true;
		}
	}
	
	void ClickMenu(MGUIButton b) {
		PanelMenu.LoadPanel();
	}
	
	void ClickPlus(MGUIButton b) {
		CameraOrthographicSize._this.IDOrthographicSize ++;
		UpdateBlockButton();
	}

	void ClickMinus(MGUIButton b) {
		CameraOrthographicSize._this.IDOrthographicSize --;
		UpdateBlockButton();
	}

	/// <summary>
	/// Does nothing when no instance is alive. Unlike Start, it both sets and clears blocks, so it
	/// stays correct after any index change.
	/// </summary>
	public static void UpdateBlockButton() {
	if ( _this != null ) {
			if ( CameraOrthographicSize._this.IDOrthographicSize + 1 >= CameraOrthographicSize._this.Length ) {
				_this.buttons[2].BlockButton = true;
			}
			if ( CameraOrthographicSize._this.IDOrthographicSize > 0 ) {
				_this.buttons[1].BlockButton = false;
			}
			if ( CameraOrthographicSize._this.IDOrthographicSize == 0 ) {
				_this.buttons[1].BlockButton = true;
			}
			if ( CameraOrthographicSize._this.IDOrthographicSize + 1 < CameraOrthographicSize._this.Length ) {
				_this.buttons[2].BlockButton = false;
			}
		}
	}

}
