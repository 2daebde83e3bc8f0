/*
 * Scene-wide holder of effect prefabs such as smoke, fire and cinders, reached by others through
 * the static _this set in Awake.
 */
using UnityEngine;

public class ControllerFX : MonoBehaviour {
	public static ControllerFX _this;
	public GameObject fxBuildingDeleteSmoke;
	
	public GameObject fxBuildingDeleteSmoke1x1;
	public GameObject fxBuildingCrashSmoke;
	public GameObject fxFire;
	public GameObject fxOnlySmokeFire;
	public GameObject prefCinder;
	public GameObject prefIcoFire;
	
	void Awake() {
		_this = this;
	}
}
