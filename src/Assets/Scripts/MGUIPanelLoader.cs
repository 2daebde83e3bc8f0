/*
 * Spawns UI panels from prefabs assigned in the inspector as children of the main camera, with the
 * same local pose as the prefab. A static _this is set in Awake and cleared in OnDestroy, so the
 * static loaders work only while one instance is alive and throw NullReferenceException otherwise.
 */
using UnityEngine;

public class MGUIPanelLoader : MonoBehaviour {

	public GameObject[] prefDownPanel;
	public GameObject prefHousePanel;
	public GameObject prefPanelBuildingFactory;
	public GameObject prefPanelBuildingInfrastructure;
	public GameObject prefPanelBuildingGrand;
	public GameObject prefPanelBuildingGrandEnd;
	public GameObject prefPanelQuestionRemove;
	public GameObject prefPanelAttention;
	public GameObject prefPanelMenu;
	public GameObject prefPanelBuildCancel;
	public GameObject prefPanelQuestionStopGoods;
	public GameObject prefPanelTrading;
	public GameObject prefPanelSaleOrBuy;
	public GameObject prefPanelListTraders;
	public GameObject prefPanelQuestionExitToMenu;
	public GameObject prefPanelQuestionResetGame;
	public GameObject prefPanelQuestionExitGame;
	public GameObject prefPanelQuestionMission;
	public GameObject prefPanelFinal;
	public GameObject prefPanelHelpPrefect;
	public GameObject prefPanelQuestionLoad;
	
	public static MGUIPanelLoader _this = null;
	private GameObject oldPanelPref = null;

	void Awake() {
		// Skips Unity's OnGUI layout pass for this behaviour.
		useGUILayout = false;
		_this = this;
	}

	void OnDestroy() {
		_this = null;
	}
	
	public static void LoadPanel(int id) {
		// id indexes prefDownPanel; PanelScreenBuilder passes the pressed button's ButtonID here.
		GameObject _go = (GameObject)Instantiate(_this.prefDownPanel[id]);
		// Assigning transform.parent keeps the world pose, so the prefab's local position, scale
		// and rotation are copied afterwards to place the panel relative to the camera.
		_go.transform.parent = Camera.main.transform;
		_go.transform.localPosition = _this.prefDownPanel[id].transform.localPosition;
		_go.transform.localScale = _this.prefDownPanel[id].transform.localScale;
		_go.transform.localEulerAngles = _this.prefDownPanel[id].transform.localEulerAngles;
	}

	public static void LoadHousePanel(BuildingHouse house) {
		GameObject _go = (GameObject)Instantiate(_this.prefHousePanel);
		_go.transform.parent = Camera.main.transform;
		_go.transform.localPosition = _this.prefHousePanel.transform.localPosition;
		_go.transform.localEulerAngles = _this.prefHousePanel.transform.localEulerAngles;
		_go.transform.localScale = _this.prefHousePanel.transform.localScale;
		// The house prefab must carry a PanelHome component; otherwise GetComponent returns null
		// and this line throws.
		_go.GetComponent<PanelHome>().SetHouse = house;
	}

}
