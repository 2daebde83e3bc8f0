/*
 * An options dialog that edits window mode, resolution, music mode, graphics quality and volumes.
 * Start wires eight buttons and two scroll sliders, then loads the saved Profile.Settings values
 * into private fields and the widgets. Toggles and resolution steps only change those fields until
 * OK, which applies a changed resolution and writes everything back to Profile.Settings. Slider
 * moves change the live Sound and Music volume at once, which is why Back restores the saved
 * volumes. Both OK and Back reopen the in-game menu when the panel came from a level and then
 * destroy the panel.
 */
using UnityEngine;

public class PanelOptions : MGUIPanel {

	public TextMesh textResolution = null;
	public MGUIButtonScroll buttonVollumeMusic;
	public MGUIButtonScroll buttonVollumeSound;

	/// <summary>
	/// Pending values changed by the toggles and stored only by ClickOk.
	/// </summary>
	private bool fullScreen = false;
	private bool onlyNature = false;
	/// <summary>
	/// Value at opening, compared in ClickOk so the music mode is switched only when it changed.
	/// </summary>
	private bool oldOnlyNature = false;
	private bool superGraphics = false;
	private bool showInGameLevel = false;
	private Resolution[] listResolutions;
	/// <summary>
	/// Index into listResolutions of the resolution currently shown.
	/// </summary>
	private int resolutionID = 0;

	protected override void Start () {
		// The buttons array must follow this order: 0 and 2 are Back, 1 is OK, 3 and 4 step the
		// resolution, 5 to 7 are the toggles.
		buttons[0].eventPushOnButton += ClickBack;
		buttons[1].eventPushOnButton += ClickOk;
		buttons[2].eventPushOnButton += ClickBack;
		buttons[3].eventPushOnButton += ClickResolution;
		buttons[4].eventPushOnButton += ClickResolution;
		buttons[5].eventPushOnButton += ChickNoMusicOnlyNature;
		buttons[6].eventPushOnButton += ChickPointWinMode;
		buttons[7].eventPushOnButton += ChickSuperGraphics;
		buttonVollumeMusic.eventMove += ClickVollumeMusic;
		buttonVollumeSound.eventMove += ClickVollumeSound;

		fullScreen = Profile.Settings.FullScreen;
		onlyNature = Profile.Settings.NoMusicOnlyNature;
		oldOnlyNature = onlyNature;
		superGraphics = Profile.Settings.SuperGraphicsOn;
		UpdateWinMode();
		UpdateVolume();
		UpdateChickSuperGraphics();
		UpdateNoMusicOnlyNature();
		// The list is filled before UpdateResolution, which indexes it.
		listResolutions = Display.Resolutions();
		UpdateResolution();
	}

	private void ChickSuperGraphics(MGUIButton b) {
		superGraphics = !superGraphics;
		UpdateChickSuperGraphics();
	}

	private void UpdateChickSuperGraphics() {
		// Like buttons 5 and 6, the check state gets the negated flag.
		buttons[7].ChickPoint = !superGraphics;
	}
	
	private void ChickNoMusicOnlyNature(MGUIButton b) {
		onlyNature = !onlyNature;
		UpdateNoMusicOnlyNature();
	}
	
	private void UpdateNoMusicOnlyNature() {
		buttons[5].ChickPoint = !onlyNature;
	}

	private void ChickPointWinMode(MGUIButton b) {
		fullScreen = !fullScreen;
		UpdateWinMode();
	}
	
	private void UpdateWinMode() {
		buttons[6].ChickPoint = !fullScreen;
	}

	/// <summary>
	/// Button ID 0 steps down and ID 1 steps up, clamped to the list; for example, at index 0 a
	/// step down leaves 0.
	/// </summary>
	private void ClickResolution(MGUIButton b) {
		int _id = b.ButtonID;
		if ( _id == 0 && resolutionID - 1 >= 0 ) {
			resolutionID --;
		}
		if ( _id == 1 && resolutionID + 1 < listResolutions.Length ) {
			resolutionID ++;
		}
		textResolution.text = GetTextResolution();
	}

	/// <summary>
	/// Selects the saved width and height if the list has them, else index 0; the list must have at
	/// least one entry.
	/// </summary>
	private void UpdateResolution() {
		resolutionID = 0;
		int _w = Profile.Settings.ResolutionWidth;
		int _h = Profile.Settings.ResolutionHeight;
		for ( int i = 0; i < listResolutions.Length; i ++ ) {
			if ( _w == listResolutions[i].width && _h == listResolutions[i].height ) {
				resolutionID = i;
				break;
			}
		}
		textResolution.text = GetTextResolution();
	}

	private string GetTextResolution() {
		// A width of 1920 and a height of 1080 give "1920x1080".
		return listResolutions[resolutionID].width + "x" + listResolutions[resolutionID].height;
	}
	
	/// <summary>
	/// Applied live but not saved; ClickBack reverts it and ClickOk stores it.
	/// </summary>
	private void ClickVollumeSound() {
		float vol = buttonVollumeSound.GetScrollLevel;
		Sound.Play(SoundBase.click);
		Sound.SetVolume = vol;
	}
	
	private void ClickVollumeMusic() {
		float vol = buttonVollumeMusic.GetScrollLevel;
		Music.GetMusic().SetVolume = vol;
	}

	private void UpdateVolume() {
		buttonVollumeMusic.SetScrollLevel = Profile.Settings.VolumeMusic;
		buttonVollumeSound.SetScrollLevel = Profile.Settings.VolumeSound;
	}

	private void ClickOk(MGUIButton b) {
		int _width = listResolutions[resolutionID].width;
		int _height = listResolutions[resolutionID].height;
		// The display is reset only if the size or full-screen state differs from the current one.
		if ( _width != Display.Width || _height != Display.Height || fullScreen != Screen.fullScreen ) {
			Display.SetResolution(_width, _height, fullScreen);
		}
		Profile.Settings.ResolutionWidth = listResolutions[resolutionID].width;
		Profile.Settings.ResolutionHeight = listResolutions[resolutionID].height;
		Profile.Settings.FullScreen = fullScreen;
		Profile.Settings.VolumeMusic = buttonVollumeMusic.GetScrollLevel;
		Profile.Settings.VolumeSound = buttonVollumeSound.GetScrollLevel;
		Profile.Settings.NoMusicOnlyNature = onlyNature;
		Profile.Settings.SuperGraphicsOn = superGraphics;
		ControllerSuperGrap.Activate = superGraphics;
		// The music mode switches only when it differs from its value at opening.
		if ( oldOnlyNature != onlyNature ) {
			if ( onlyNature ) {
				ControllerMusic.OnlyNatureOn();
			} else {
				ControllerMusic.OnlyNatureOff();
			}
		}
		OpenOldPanel();
		CloseDefault(null);
	}

	private void ClickBack(MGUIButton b) {
		Music.GetMusic().SetVolume = Profile.Settings.VolumeMusic;
		Sound.SetVolume = Profile.Settings.VolumeSound;
		OpenOldPanel();
		CloseDefault(null);
	}

	/// <summary>
	/// Closing always destroys this panel's object.
	/// </summary>
	protected override void CloseDefault(MGUIButton button) {
		Destroy(this.gameObject);
	}

	/// <summary>
	/// showInGameLevel comes from LoadPanel; when it is false nothing is reopened.
	/// </summary>
	private void OpenOldPanel() {
		if ( showInGameLevel ) {
			PanelMenu.LoadPanel();
		}
	}

	/// <summary>
	/// The panel is parented to the main camera and takes the prefab's local transform, so it keeps
	/// its camera-relative placement.
	/// </summary>
	public static void LoadPanel(GameObject prefPanelOptions, bool showInGameLevel) {
		GameObject _go = (GameObject)Instantiate(prefPanelOptions);
		_go.GetComponent<PanelOptions>().showInGameLevel = showInGameLevel;
		_go.transform.parent = Camera.main.transform;
		_go.transform.localPosition = prefPanelOptions.transform.localPosition;
		_go.transform.localEulerAngles = prefPanelOptions.transform.localEulerAngles;
		_go.transform.localScale = prefPanelOptions.transform.localScale;
	}

}
