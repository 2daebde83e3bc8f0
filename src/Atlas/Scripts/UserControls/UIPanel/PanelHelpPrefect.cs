/*
 * One-time help panel that closes on any push or key press.
 */
using UnityEngine;

public class PanelHelpPrefect : MGUIPanel {

	protected override void Update () {
		if (ControllerInput.Push || Input.anyKey) {
			CloseDefault(null);
		}
	}
	
	/// <summary>
	/// At levels 6 and 15, the shown flag is set without opening the panel. Elsewhere, the first
	/// call opens it and sets the flag, so Statistic.Instance lets it appear at most once.
	/// </summary>
	public static void LoadPanel() {
		if (!Statistic.Instance.oneShowHelpPrefect) {
			int i = Scenes.GetNomberLevel();
			if (i == 6 || i == 15) {
				Statistic.Instance.oneShowHelpPrefect = true;
			}
		}
		if (!Statistic.Instance.oneShowHelpPrefect) {
			Statistic.Instance.oneShowHelpPrefect = true;
	        GameObject ps = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelHelpPrefect);
	        ps.transform.parent = Camera.main.transform;
	        ps.transform.localPosition = MGUIPanelLoader._this.prefPanelHelpPrefect.transform.localPosition;
	        ps.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelHelpPrefect.transform.localEulerAngles;
	        ps.transform.localScale = MGUIPanelLoader._this.prefPanelHelpPrefect.transform.localScale;
		}
	}

}
