/*
 * Asks whether to demolish a structure. LoadPanel calls SetBaseStructure, which hooks the
 * structure's removal event, picks the question text mesh and spawns a pointer over the structure.
 * Confirming removes the building and plays a sound. If the structure is removed some other way
 * while the panel is open, RemoveBuild closes the panel. CloseDefault unhooks the event, destroys
 * the pointer and sets StructuresDestroyer.Activate from the stored flag.
 */
using UnityEngine;

public class PanelQuestionRemove : MGUIPanel {

	#region Public fields
	public MeshFilter text;
	public Mesh meshWarehouse;
	public Mesh meshBuildingTrading;
	public GameObject prefPointer;
	#endregion
	
	#region Private fields
	BaseStructure building;
	GameObject pointer;
	
	#endregion
	
	protected override void Start() {
		base.Start();
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += DistoryBuilding;
		buttons[2].eventPushOnButton += CloseDefault;
		Sound.Play(SoundBase.eventSound);
	}
	
	void SetBaseStructure(BaseStructure s) {
		building = s;
		building.eventRemove += RemoveBuild;
		if(s.tipStructure == Structures.Warehouse) {
			text.mesh = meshWarehouse;
		}
		// The trading check comes second, so a structure that is both a warehouse and
		// trading-class gets the trading text.
		if(s.buildingClass == BuildingClass.Trading) {
			text.mesh = meshBuildingTrading;
		}

		pointer = MonoBehaviour.Instantiate(prefPointer) as GameObject;
		pointer.transform.position = s.GetTransform.position;
	}
	
	void RemoveBuild() {
		// Clearing the flag means the destroyer is not reactivated when the panel closes.
		activateStructuresDestroyer = false;
		CloseDefault(null);
	}
	
	void DistoryBuilding(MGUIButton button) {
		building.Remove();
		Sound.Play(SoundBase.delBuilding);
		CloseDefault(null);
	}
	
	protected override void CloseDefault(MGUIButton button) {
		building.eventRemove -= RemoveBuild;
		if(pointer != null) {
			Destroy(pointer);
		}
		StructuresDestroyer.Activate = activateStructuresDestroyer;
		base.CloseDefault(button);
	}
	
	#region Load behavior
	bool activateStructuresDestroyer;
	public static void LoadPanel(BaseStructure s,bool activateStructuresDestroyer) {
		GameObject panel = MonoBehaviour.Instantiate(MGUIPanelLoader._this.prefPanelQuestionRemove) as GameObject;
		panel.transform.parent = Camera.main.transform;
		panel.transform.localPosition = MGUIPanelLoader._this.prefPanelQuestionRemove.transform.localPosition;
		panel.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelQuestionRemove.transform.localEulerAngles;
		panel.transform.localScale = MGUIPanelLoader._this.prefPanelQuestionRemove.transform.localScale;
		PanelQuestionRemove p = panel.GetComponent<PanelQuestionRemove>();
		p.SetBaseStructure(s);
		// This is set after SetBaseStructure but before Start, so CloseDefault reads the caller's
		// value.
		p.activateStructuresDestroyer = activateStructuresDestroyer;
	}
	
	public static void LoadPanel(BaseStructure s) {
		// Loads the panel with the destroyer left off after closing.
		LoadPanel(s,false);
	}
	#endregion
}
