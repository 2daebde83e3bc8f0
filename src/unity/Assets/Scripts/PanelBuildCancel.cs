/*
 * Shows a cancel panel while a road, building or removal placement is in progress. Each Activate
 * method instantiates the panel from the loader's prefab under the main camera. It stores the
 * builder the panel must cancel and enables only the picture and caption for that mode. Closing,
 * through the panel's first button or the static Close, cancels any stored builder, turns the
 * structure destroyer off and clears the static instance, so Close does nothing once the panel is
 * gone.
 */
using UnityEngine;

public class PanelBuildCancel : MGUIPanel {

	private static PanelBuildCancel _this;
	
	private BuilderRoad builderRoad;
	private BuilderStructure builderStructure;
	
	public Renderer pictCity;
	public Renderer pictRoad;
	public Renderer pictDel;
	
	public Renderer nameBuild;
	public Renderer nameDel;
	
	protected override void Awake() {
		
		base.Awake();
		
		_this = this;
		
		buttons[0].eventPushOnButton += CloseDefault;
		
	}

	protected override void CloseDefault (MGUIButton button)
	{
		
		
		if ( builderStructure != null ) {
			builderStructure.Cansel();
		}
		
		if ( builderRoad != null ) {
			builderRoad.Cansel();
		}
		
		StructuresDestroyer.Activate = false;
		
		builderStructure = null;
		builderRoad = null;
		
		// Cleared before the base close, so a later static Close call finds no panel.
		_this = null;
		
		base.CloseDefault (button);
	}
	
	
	public static void Close() {
		
		if ( _this != null ) {
			_this.CloseDefault(null);
		}
		
	}
	
	
	public static void ActivateBuildRoad(BuilderRoad br) {
		
		GameObject go = LoadPanel();
		
		PanelBuildCancel pbc = go.GetComponent<PanelBuildCancel>();
		
		pbc.builderRoad = br;
		
		
		pbc.HideElements();
		
		pbc.nameBuild.enabled = true;
		pbc.pictRoad.enabled = true;
		
	}
	
	
	public static void ActivateBuildBuilding(BuilderStructure bs) {
		
		GameObject go = LoadPanel();
		
		PanelBuildCancel pbc = go.GetComponent<PanelBuildCancel>();
		
		pbc.builderStructure = bs;
		
		pbc.HideElements();
		
		pbc.pictCity.enabled = true;
		pbc.nameBuild.enabled = true;
		
	}
	
	/// <summary>
	/// Removal mode also stores a road builder, so closing the panel cancels it.
	/// </summary>
	public static void ActivateRemove(BuilderRoad br) {
		
		GameObject go = LoadPanel();
		
		PanelBuildCancel pbc = go.GetComponent<PanelBuildCancel>();
		
		pbc.builderRoad = br;
		
		pbc.HideElements();
		
		pbc.nameDel.enabled = true;
	
		pbc.pictDel.enabled = true;
		
	}
	
	
	private void HideElements() {
		
		pictDel.enabled = false;
		pictCity.enabled = false;
		pictRoad.enabled = false;
		
		nameBuild.enabled = false;
		nameDel.enabled = false;
		
	}
	
	
	
	private static GameObject LoadPanel() {
		
		GameObject go = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelBuildCancel);
		
		go.transform.parent = Camera.main.transform;
		// Copying the prefab's local transform keeps the panel at the same spot relative to the
		// camera after reparenting.
		go.transform.localPosition = MGUIPanelLoader._this.prefPanelBuildCancel.transform.localPosition;
		go.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelBuildCancel.transform.localEulerAngles;
		go.transform.localScale = MGUIPanelLoader._this.prefPanelBuildCancel.transform.localScale;
		
		return go;
	}
	
}
