/*
 * Holds the tutorial's HelpElement list and lets other code destroy that whole set through the
 * static instance.
 */
using UnityEngine;

public class HelpElements : MonoBehaviour {

	public HelpElement[] elements = null;
	public static HelpElements _this = null;

	void Awake () {
		_this = this;
	}

	void OnDestroy() {
		_this = null;
	}

	public static void Remove() {
		if ( _this != null ) {
			Destroy( _this.gameObject );
		}
	}

}
