/*
 * End-of-level panel: Start switches to the ending music, plays the win sound, pauses time and
 * spawns the rose prefab under the main camera. The single button leads to the next level.
 */
using UnityEngine;

public class PanelFinal : MGUIPanel {
	
	public GameObject prefRoseCreator;
	public Renderer pan;
	public Renderer but;
	
	private bool firstClick;
	
	protected override void Start () {
		ControllerMusic.EndingScene();
		Sound.Play(SoundBase.WinAssignment);
		
		buttons[0].eventPushOnButton += Next;
		TimePause.Pause = true;
		GameObject ps = (GameObject)Instantiate(prefRoseCreator);
		ps.transform.parent = Camera.main.transform;
		ps.transform.localPosition = prefRoseCreator.transform.localPosition;
		ps.transform.localScale = prefRoseCreator.transform.localScale;
		ps.transform.localRotation = prefRoseCreator.transform.localRotation;
	}
	
	/// <summary>
	/// firstClick lets only the first push act. That push hides the panel and button renderers,
	/// clears pending input, and loads the next level scene.
	/// </summary>
	private void Next(MGUIButton button) {
		if (!firstClick) {
			pan.enabled = false;
			but.enabled = false;
			firstClick = true;
			ControllerInput.Clear();
			Scenes.NextLevelScene();
		}
	}
	
	public static void LoadPanel() {
        GameObject ps = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelFinal);
        ps.transform.parent = Camera.main.transform;
        ps.transform.localPosition = MGUIPanelLoader._this.prefPanelFinal.transform.localPosition;
        ps.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelFinal.transform.localEulerAngles;
        ps.transform.localScale = MGUIPanelLoader._this.prefPanelFinal.transform.localScale;
	}
}
