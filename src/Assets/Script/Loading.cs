/*
 * Drives a loading screen. Setting Level stores a scene name and switches to the "Loading" scene.
 * There, after 2 seconds, Update starts one asynchronous load of the stored scene and animates
 * dots in the meantime.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	public Renderer[] dots;
	private float timer;
	private int countDot;
	private bool load;
	private float timerToLoading;
	
	private static string levelName = string.Empty;
	
	void Awake () {
		useGUILayout = false;
	}
	
	void Update () {
		if ((timerToLoading+=Time.deltaTime) > 2f && !load) 
		{
			// The getter replaces an empty name with "Menu", so a load starts even when no level
			// was set.
			if (Level != string.Empty) 
			{
				Application.LoadLevelAsync(Level);
			}		
			load = true;
		}
		
		if ((timer+=Time.deltaTime) >= 0.5f) {
			timer = 0;				
			countDot++;
			// countDot cycles 0, 1, 2, 3 every half second, and the first countDot renderers are
			// shown.
			if (countDot > 3) countDot = 0;
			for (int i=0; i<dots.Length; i++) {
				dots[i].enabled = (i < countDot ? true : false);
			}
		}
	}
	
	public static string Level {
		get {
			if (levelName == string.Empty) {
				levelName = "Menu"; 
			}
			return levelName;
		}
		set {
			levelName = value;
			Application.LoadLevel("Loading");
		}
	}
}
