/*
 * Builder toolbar that opens panels, trading, and the road-building and demolish modes.
 * activateRoad and activateDistroy record which mode this panel started and are re-synced on each
 * click, because BuilderRoad and StructuresDestroyer can end those modes elsewhere.
 */
using UnityEngine;

public class PanelScreenBuilder : MonoBehaviour {

	private const float MAX_SCALE = 0.5f;

	public MGUIButton[] buttons;
	public MGUIButton distroy;
	public MGUIButton road;
	public GameObject prefBuildRoad;

	private BuilderRoad builderRoad;
	private bool activateDistroy = false;
	private bool activateRoad = false;

	void Awake() {
		useGUILayout = false;
	}

	void Start() {
		// The last button is skipped; with four buttons, indices 0–2 open panels by ButtonID and
		// index 3 is trade.
		for (int i = 0; i < buttons.Length - 1; i ++) {
			buttons[i].eventPushOnButton += Click;
		}
		buttons[3].eventPushOnButton += ClickTrade;
		road.eventPushOnButton += BuildRoad;
		distroy.eventPushOnButton += DistroyRoad;
	}

	void ClickTrade(MGUIButton mgb) {
		if ( Statistic.Instance.listTradingBuilding.Count > 0 ) {
			PanelListTraders.LoadPanel();
		} else {
			PanelAttention.LoadPanel(PanelAttention.Attention.NoBuildForTrading);
		}
	}

	void Click(MGUIButton mgb) {
		MGUIPanelLoader.LoadPanel(mgb.ButtonID);
	}

	void BuildRoad(MGUIButton mb) {
		if ( activateRoad ) {
			// Clears the flag when road building has ended or switched to update mode, so this
			// click starts a new build. Otherwise a repeat click does nothing.
			if ( ! BuilderRoad.Activate || BuilderRoad.ActivateModeUpdateRoad ) {
				activateRoad = false;
			}
		}
		if ( ! activateRoad ) {
			activateDistroy = false;
			PanelBuildCancel.Close();
			if ( ! BuilderRoad.Activate ) {
				ControllerInput.Clear();
				builderRoad = BuilderRoad.Build( prefBuildRoad );
				PanelBuildCancel.ActivateBuildRoad( builderRoad );
				activateRoad = true;
			}
		}
	}

	void DistroyRoad(MGUIButton mb) {
		if ( activateDistroy ) {
			// Mirrors the destroyer state; while it is still active, a repeat click does nothing.
			activateDistroy = StructuresDestroyer.Activate;
		}
		if ( ! activateDistroy ) {
			activateRoad = false;
			PanelBuildCancel.Close();
			// Demolish mode never starts while road building is active.
			if ( ! BuilderRoad.Activate ) {
				activateDistroy = true;
				ControllerInput.Clear();
				StructuresDestroyer.Activate = true;
			}
		}
	}

}
