/*
 * At Start, records the ground type in the map cell under this object. The object is then
 * destroyed unless it is a harbor marker or is flagged to stay. A harbor marker blinks its
 * renderer once a second while the structure builder is active with a harbor selected. It hides
 * again once the builder goes inactive.
 */
using UnityEngine;

public class EarthForBuilding : MonoBehaviour {
	
	#region Public fields
	public EarthTipFor earth;
	public bool notRemove;
	#endregion
	
	#region Private fields
	bool harborFx;
	float timer;
	
	Renderer _render;
	#endregion
	
	void Start() {
		Vector3 position = transform.position;
		int x = Mathf.RoundToInt(position.x);
		// The map's y uses world z; a position of (3.6, 0, 7.2) gives cell (4, 7).
		int y = Mathf.RoundToInt(position.z);
		Map.SetEarth(x,y,earth);
		if(earth == EarthTipFor.Harbor) {
			notRemove = true;
			_render = renderer;
		}
		if(!notRemove) {
			Destroy(gameObject);
		}
	}
	
	void Update() {
		if(harborFx) {
			if((timer += Time.deltaTime) >= 1) {
				timer = 0;
				_render.enabled = !_render.enabled;
			}
			if(!BuilderStructure.Active) {
				timer = 0;
				_render.enabled = false;
				harborFx = false;
			}
		} else {
			// Blinking starts only for a harbor. Once started, it continues until the builder is
			// inactive, even if the selected structure changes.
			if(BuilderStructure.Active && BuilderStructure.GetBaseStructure().tipStructure == Structures.Harbor) {
				harborFx = true;
			}
		}
	}
}
