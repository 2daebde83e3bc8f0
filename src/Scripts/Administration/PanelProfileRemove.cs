/*
 * Asks for confirmation before deleting one profile. LoadPanel stores the profile ID on the new
 * instance, and Yes deletes that profile. Every way of closing reopens the profile list, which
 * reads the names again when it starts.
 */
using UnityEngine;

public class PanelProfileRemove : MGUIPanel {

	#region Public fields
	public GameObject prefPanelProfile;
	#endregion
	
	#region Private fields
	int profileID;
	#endregion
	
	#region Awake/Start
	protected override void Start() {
		base.Start();
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += Yes;
		buttons[2].eventPushOnButton += CloseDefault;
		Sound.Play(SoundBase.eventSound);
	}

	#endregion
	
	#region Buttons event
	void Yes(MGUIButton button) {
		Profile.Delete(profileID);
		CloseDefault(null);
	}
	
	protected override void CloseDefault (MGUIButton button) {
		// The profile panel is created before this one is closed, so one of the two panels is
		// always up.
		PanelProfile.LoadPanel(prefPanelProfile);
		base.CloseDefault(button);
	}
	#endregion
	
	#region Load behavior
	public static void LoadPanel(GameObject prefPanel,int profileID) {
		GameObject panel = MonoBehaviour.Instantiate(prefPanel) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = prefPanel.transform.localPosition;
		panel.transform.localEulerAngles = prefPanel.transform.localEulerAngles;
		panel.transform.localScale = prefPanel.transform.localScale;
		PanelProfileRemove p = panel.GetComponent<PanelProfileRemove>();
		// The ID is set right after Instantiate, before this instance's Start runs.
		p.profileID = profileID;
	}
	
	#endregion
}
