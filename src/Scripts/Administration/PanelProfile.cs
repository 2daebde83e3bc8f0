/*
 * Shows up to seven profile names in slots and lets the player pick, rename, create or delete a
 * profile. Clicking a slot puts a text field over that slot, drawn in OnGUI. Pressing OK then
 * renames, activates or creates the profile in that slot. A remove button opens the removal panel
 * and closes this one. UpdateLines runs every frame and blocks the remove button on each empty
 * slot, and on all slots when at most one profile exists.
 */
using UnityEngine;

public class PanelProfile : MGUIPanel {

	#region Const
	private const int AMOUND_ABC = 14;
	
	#endregion
	
	#region Public fields
	public GUIStyle guiStyle;
	
	public MGUIButton[] buttonsRemove;
	public MGUIButton[] buttonsPlayer;
	
	public GameObject prefPanelProfileRemove;

	public Transform punctirSelect;
	
	#endregion
	
	#region Private fields
	private Rect[] namesPos = new Rect[7];
	private string[] names = new string[7];
	private int clickOnID;
	
	private bool isClick;
	
	private string enterName;
	
	#endregion
	
	protected override void Start() {
		base.Start();
		for(int i = 0;i < buttonsPlayer.Length;i++) {
			buttonsPlayer[i].eventPushOnButton += ClickButtomSelect;
		}
		for(int i = 0;i < buttonsRemove.Length;i++) {
			buttonsRemove[i].eventPushOnButton += ClickButtomRemove;
		}
		buttons[0].eventPushOnButton += CloseDefault;

		buttons[1].eventPushOnButton += ClickOk;
			
		// The font size is the width of the first slot's rect divided by 15 and rounded, so a
		// 300-pixel-wide rect gives size 20.
		float ch = Display.GetRectForResolutuion(buttonsPlayer[0].transform.position,6.2f,26f).width / 15f;
		guiStyle.fontSize = Mathf.RoundToInt(ch);
		for(int i = 0;i < buttonsPlayer.Length;i++) {
			// Each name rect sits 0.6 units left of its button's position.
			namesPos[i] =  Display.GetRectForResolutuion(buttonsPlayer[i].transform.position - new Vector3(0.6f,0,0),6.2f,26f);
		}
		// Button IDs index this array directly. An empty string marks a free slot here, in OnGUI
		// and in UpdateLines.
		names = Profile.GetNames();	
		ShowTicProf(Profile.ActiveProfile);
		UpdateLines();
		useGUILayout = true;
	}
	
	protected override void Update () {
		base.Update();
		UpdateLines();
	}
	
	void ClickButtomSelect(MGUIButton b) {
		isClick = true;
		clickOnID = b.ButtonID;
		// The text field starts with the slot's current name, which is empty for a free slot.
		// Clicking another slot replaces any text typed so far.
		enterName = names[clickOnID];
		ShowTicProf(clickOnID);
	}
	
	void ClickButtomRemove(MGUIButton b) {
		PanelProfileRemove.LoadPanel(prefPanelProfileRemove,b.ButtonID);
		CloseDefault(null);
	}
	
	/// <summary>
	/// Without a prior slot click, OK only closes the panel. If the name fails NameCorrect, nothing
	/// changes, but the panel still closes.
	/// </summary>
	void ClickOk(MGUIButton b) {
		if(isClick) {
		if(Profile.PlayerIs(clickOnID) && enterName!=Profile.GetName(clickOnID) &&
     			Profile.NameCorrect(enterName)) {
			Profile.NameRename(clickOnID,enterName);		  
			}
		if(Profile.NameCorrect(enterName)) {
			if(Profile.PlayerIs(clickOnID)) {
				Profile.ActiveProfile = clickOnID;
			} else {	
				Profile.CreatePlayer(enterName,clickOnID);
			}
		}
		}
		CloseDefault(null);
	}
	
	void OnGUI() {
		for(int i = 0;i < namesPos.Length;i++) {
			if(!isClick && names[i]!=string.Empty) {
				GUI.Box(namesPos[i],names[i],guiStyle);
			}
			if(isClick && i!=clickOnID && names[i]!=string.Empty) {
				GUI.Box(namesPos[i],names[i],guiStyle);
			}
			if(isClick && i == clickOnID) {
				GUI.SetNextControlName("MyTextField");
				// Input is capped at 14 characters and trimmed every frame, so leading and
				// trailing spaces never stay in enterName.
				enterName = GUI.TextField(namesPos[i],enterName,AMOUND_ABC,guiStyle).Trim();
				// Focus is forced back to the field every frame, so typing always goes into the
				// edited slot.
				GUI.FocusControl("MyTextField");
			}
		}
	}
	
	protected override void CloseDefault(MGUIButton button) {
		// Refreshes the menu's welcome text before closing, since the active profile or its name
		// may have changed.
		SceneMenu.UpdateTextWelcome();
		base.CloseDefault(button);	
	}
	
	#region Load behavior
	public static void LoadPanel(GameObject prefPanel) {
		GameObject panel = MonoBehaviour.Instantiate(prefPanel) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = prefPanel.transform.localPosition;
		panel.transform.localEulerAngles = prefPanel.transform.localEulerAngles;
		panel.transform.localScale = prefPanel.transform.localScale;
	}
	
	#endregion
	
	#region Tic profil
	void ShowTicProf(int nom) {
		punctirSelect.position = buttonsPlayer[nom].transform.position;
	}
	
	#endregion
	
	#region Private methods
	void UpdateLines() {
		int count = 0;
		for(int i = 0;i < names.Length;i++) {
			if(names[i]!=string.Empty) {
				count++;
				buttonsRemove[i].BlockButton = false;
				buttonsPlayer[i].ChickPoint = false;
			} else {
				buttonsRemove[i].BlockButton = true;
				buttonsPlayer[i].ChickPoint = true;
				// The free slot being edited gets ChickPoint false, like an occupied slot.
				if(isClick && i == clickOnID) {
					buttonsPlayer[i].ChickPoint = false;
				}
			}
		}
		// With a single profile, count is 1, so every remove button is blocked and the last
		// profile cannot be deleted.
		if(count <= 1) {
			for(int i = 0;i < buttonsRemove.Length;i++) {
				buttonsRemove[i].BlockButton = true;
			}
		}
	}
	
	#endregion
}
