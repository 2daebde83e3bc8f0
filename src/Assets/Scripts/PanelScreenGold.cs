/*
 * Static entry that pushes a gold amount into the live instance's number display.
 */
using UnityEngine;

public class PanelScreenGold : MonoBehaviour {

	public MGUINumberCollectionLine numberGold;

	private static PanelScreenGold _this = null;

	void Awake() {
		_this = this;
	}
	
	void OnDestroy() {
		_this = null;
	}

	public static void Gold( int gold ) {
		_this.numberGold.SetNumber( gold );
	}

}
