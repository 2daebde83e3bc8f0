/*
 * Turns the screen overlay and bloom effects on at start when the profile's super graphics setting
 * is set. Activate lets other code toggle both, and does nothing while no instance exists.
 */
using UnityEngine;

public class ControllerSuperGrap : MonoBehaviour {
	private static ControllerSuperGrap _this;
	public ScreenOverlay screenOverlay;
	public BloomAndLensFlares bloomAndLensFlares;
	
	// Use this for initialization
	void Awake() {
		_this = this;
	}
	
	private void OnDestroy() {
		_this = null;
	}
	
	// Use this for initialization
	void Start () 
	{
		if( Profile.Settings.SuperGraphicsOn )
		{
		ActivateFX = true;
		}
	}
	
	private bool ActivateFX {
		set {
			screenOverlay.enabled = value;
			bloomAndLensFlares.enabled = value;
		}
	}
	
	public static bool Activate {
		set {
			if( _this != null ) {
				_this.ActivateFX = value;
			}
		}
	}
}
