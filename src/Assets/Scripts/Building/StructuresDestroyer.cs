/*
 * Demolition mode is held in a static flag. While it is on, a left click on a structure opens the
 * removal question, except for notRemove roads, which get a notice instead.
 */
using UnityEngine;

/// <summary>
/// Режим сноса: клик по строению спрашивает, снести ли его
/// </summary>
public class StructuresDestroyer : MonoBehaviour {
	
	private static bool activate;
	
	void Awake() {
		useGUILayout = false;
		activate = false;
	}
	
	void OnDestroy() {
		activate = false;
	}
	
	void Update() {
		if (activate) {
			if (ControllerInput.PushRightButton) {
				PanelBuildCancel.Close();
			} else if (ControllerInput.Push && ControllerInput.PickOnMap) {
				BaseStructure s = Map.GetBaseStructure(VectorMap.Convert(ControllerInput.GetVector3));
				if (s != null) {
					if (s.notRemove) {
						PanelAttention.LoadPanel(PanelAttention.Attention.NoRemoveCentralRoad);
					} else {
						PanelQuestionRemove.LoadPanel(s, true);
					}
				}
			}
		}
	}
	
	public static bool Activate {
		get { return activate; }
		set {
			// The cancel panel opens only on a change from off to on, so setting true twice opens
			// it once.
			if (value && !activate) {
				PanelBuildCancel.ActivateRemove(null);
			}
			activate = value;
		}
	}
	
}
