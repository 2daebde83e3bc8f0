/*
 * Pause menu. Start pauses time and wires six buttons: 0 and 1 close, and 2 to 5 open the reset,
 * options, exit-to-menu and exit-game panels. Escape also closes.
 */
using UnityEngine;

public class PanelMenu : MGUIPanel {

	public GameObject prefPanelOptions;
	
	protected override void Start () {
		
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += CloseDefault;
		buttons[2].eventPushOnButton += ClickReset;
		buttons[3].eventPushOnButton += ClickButtonOptions;
		buttons[4].eventPushOnButton += ClickExitToMenu;
		buttons[5].eventPushOnButton += ClickExitGame;
		
		TimePause.Pause = true;
	}
	
	protected override void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			CloseDefault(null);
		}
	}
	
	private void ClickButton (MGUIButton b) {
	}
	
	/// <summary>
	/// Destroys this menu without unpausing, so time stays paused while the next panel is open.
	/// </summary>
	private void ClickReset (MGUIButton b) {
		PanelQuestionResetGame.LoadPanel();
		Destroy(gameObject);
	}
	
	private void ClickExitToMenu (MGUIButton b) {
		PanelQuestionExitToMenu.LoadPanel();
		Destroy(gameObject);
	}
	
	private void ClickExitGame (MGUIButton b) {
		PanelQuestionExitGame.LoadPanel(MGUIPanelLoader._this.prefPanelQuestionExitGame, true);
		Destroy(gameObject);
	}
	
	private void ClickButtonOptions (MGUIButton b) {
		PanelOptions.LoadPanel(prefPanelOptions, true);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Replaces the base close entirely: input is cleared and time resumes before the menu destroys
	/// itself.
	/// </summary>
	protected override void CloseDefault (MGUIButton button) {	
		ControllerInput.Clear();
		TimePause.Pause = false;
		Destroy(gameObject);
	}
	
	public static void LoadPanel() {
        GameObject ps = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelMenu);
        ps.transform.parent = Camera.main.transform;
        ps.transform.localPosition = MGUIPanelLoader._this.prefPanelMenu.transform.localPosition;
        ps.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelMenu.transform.localEulerAngles;
        ps.transform.localScale = MGUIPanelLoader._this.prefPanelMenu.transform.localScale;
	}
	
}
