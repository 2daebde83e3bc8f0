/*
 * Draws a "Demo version" label centred at the top of the screen and keeps one copy of itself alive
 * across scene loads.
 */
using UnityEngine;

public class DemoVersion : MonoBehaviour
{
	public GUIStyle style;
	public GUIStyle style2;
	private static bool loaded;
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
		// A copy started after the first one destroys itself.
		if (loaded)
		{
			Destroy(gameObject);
		}
		loaded = true;
	}
	
	void OnGUI ()
	{
		GUI.Label(new Rect(Screen.width / 2f - 60, 0, 120, 20), "Demo version", style);
		// The same rect is drawn a second time so that the two styles layer over each other.
		GUI.Label(new Rect(Screen.width / 2f - 60, 0, 120, 20), "Demo version", style2);
	}
}
