/*
 * Schedules its own game object for destruction `time` seconds after Start; a time of zero or less
 * keeps it alive.
 */
using UnityEngine;

public class Removing : MonoBehaviour {
	
	public float time;

	void Start() {
		if (time > 0f) {
			Destroy(gameObject, time);
		}
	}

}
