/*
 * Shows a house's level, tax, population, required infrastructure and goods, and its status with a
 * progress bar. SetHouse must run before Start. It subscribes four handlers to the house's events,
 * which keep the panel current, and spawns a pointer at the house. Start fills every part once,
 * and Update rescales the active progress line each frame. CloseDefault removes the same four
 * handlers and the pointer.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelHome : MGUIPanel {
	
	/// <summary>
	/// Maps a structure to its slot in infrastructurePosition. Road slots 15 and 16 are not in the
	/// map and are handled separately. Slot 13 serves both Decorating and the garden statue.
	/// </summary>
	Dictionary<Structures,int> idMeshInfrastructure;

	public MGUINumberCollectionLine nummberGold;
	public MGUINumberCollectionLine nummberPeople;
	public MeshFilter info;
	public Mesh[] infoMesh;

	public Transform lineRed;
	public Transform lineGreen;
	public MeshFilter nomberLevel;
	public Mesh[] nomberLevelMeshes;

	public PanelButtonHome[] goodsPosition;
	public PanelButtonHome[] infrastructurePosition;
	
	public GameObject prefPointer;
	private GameObject pointer;
	
	private BuildingHouse house;
	
	private Transform animationLine;

	
	/// <summary>
	/// Structures absent from this map are skipped by the ContainsKey checks below instead of
	/// throwing.
	/// </summary>
	public PanelHome() {
		Dictionary<Structures,int> dic = new Dictionary<Structures,int>();
		dic.Add(Structures.Well, 0);
		dic.Add(Structures.Reservoir, 1);
		dic.Add(Structures.Market, 2);
		dic.Add(Structures.Physician, 3);
		dic.Add(Structures.Hospital, 4);
		dic.Add(Structures.School, 5);
		dic.Add(Structures.Bath, 6);
		dic.Add(Structures.Inn, 7);
		dic.Add(Structures.Academy, 8);
		dic.Add(Structures.Circus, 9);
		dic.Add(Structures.Theater, 10);
		dic.Add(Structures.Forum, 11);
		dic.Add(Structures.SmallKallizii, 12);
		dic.Add(Structures.Decorating, 13);
		dic.Add(Structures.GrandioseBuildings, 14);
		
		idMeshInfrastructure = dic;
	}
	
	/// <summary>
	/// Each assignment adds the handlers again, so a house set twice would receive them twice.
	/// </summary>
	public BuildingHouse SetHouse {
		set { 
			house = value;
			house.eventUpdateLevel += UpdateBalanceHousePanel;
			house.eventUpdateLevel += UpdateNomberLevelHousePanel;
			house.eventUpdateRedIcons += UpdateRedIconsHousePanel;
			house.eventUpdateStatus += UpdateStatusHousePanel;
			
			pointer = (GameObject)Instantiate(prefPointer);
			pointer.transform.position = house.GetTransform.position;
		}
	}
	
	/// <summary>
	/// Starts by blocking every icon, then unblocks only what the house's level requires. Goods use
	/// their enum value as the slot. The required road type picks slot 15 or 16, and a garden
	/// statue requirement opens slot 13. Blocking matters, because SetPlayRedEffect does nothing on
	/// a blocked button.
	/// </summary>
	private void UpdateBalanceHousePanel () {
		foreach (PanelButtonHome t in infrastructurePosition)  t.BlockButton = true;
		foreach (PanelButtonHome t in goodsPosition)  t.BlockButton = true;
		foreach (Structures s in BalanceCollections.GetBuildBalance(house.level).structures) {
			if (idMeshInfrastructure.ContainsKey(s)) {
				infrastructurePosition[idMeshInfrastructure[s]].BlockButton = false;
			}
		}
		foreach (Goods g in BalanceCollections.GetBuildBalance(house.level).goods) {
			goodsPosition[(int)g].BlockButton = false;
		}
		
		if (house.GetStructureHaveRoad() == Structures.Road2) {
			infrastructurePosition[15].BlockButton = false;
		}
		if (house.GetStructureHaveRoad() == Structures.Road3) {
			infrastructurePosition[16].BlockButton = false;
		}
		if (BalanceCollections.GetBuildBalance(house.level).gardenStatue) {
			infrastructurePosition[13].BlockButton = false;
		}
		nummberGold.SetNumber(BalanceCollections.GetBuildBalance(house.level).howMuchTax);
		nummberPeople.SetNumber(BalanceCollections.GetBuildBalance(house.level).howMuchPeople);
	}
	
	/// <summary>
	/// Level n shows nomberLevelMeshes[n-1], so level 3 shows mesh 2. Level 0 or below falls back
	/// to mesh 0.
	/// </summary>
	private void UpdateNomberLevelHousePanel () {
		if ((house.level-1) >= 0) {
			nomberLevel.mesh = nomberLevelMeshes[house.level-1];
		} else {
			nomberLevel.mesh = nomberLevelMeshes[0];
		}
	}
	
	/// <summary>
	/// Every red effect is switched off first, then switched on only for what the house reports
	/// missing. Only unblocked icons react, which is why Start runs UpdateBalanceHousePanel first.
	/// </summary>
	private void UpdateRedIconsHousePanel () {
		foreach (PanelButtonHome t in infrastructurePosition)  t.SetPlayRedEffect = false;
		foreach (PanelButtonHome t in goodsPosition)  t.SetPlayRedEffect = false;
		infrastructurePosition[15].SetPlayRedEffect = false;
		infrastructurePosition[16].SetPlayRedEffect = false;
		
		foreach (Structures s in house.GetListNoStructures) {
			if (idMeshInfrastructure.ContainsKey(s)) {
				infrastructurePosition[idMeshInfrastructure[s]].SetPlayRedEffect = true;
			}
		}
		foreach (Goods g in house.GetListNoGoods) {
			goodsPosition[(int)g].SetPlayRedEffect = true;
		}

		// A road slot blinks only when that road type is required and the house has no road around
		// it.
		if (house.GetStructureHaveRoad() == Structures.Road2 && !house.GetIsRoadAroundHome) {
			infrastructurePosition[15].SetPlayRedEffect = true;
		}
		if (house.GetStructureHaveRoad() == Structures.Road3 && !house.GetIsRoadAroundHome) {
			infrastructurePosition[16].SetPlayRedEffect = true;
		}
		if (BalanceCollections.GetBuildBalance(house.level).gardenStatue && !house.IsGardenStatuePastTimeLine) {
			infrastructurePosition[13].SetPlayRedEffect = true;
		}
	}
	
	/// <summary>
	/// The status picks which bar is visible and the info mesh. Normal hides both bars and shows
	/// infoMesh[2+level], for example infoMesh[6] at level 4. Update shows the green bar with
	/// infoMesh[0], and Degradation shows the red bar with infoMesh[1]. Population shows the green
	/// bar with the level mesh. animationLine records the visible bar for UpdateLine, or null in
	/// Normal.
	/// </summary>
	private void UpdateStatusHousePanel() {
		if (house.GetStatus == BuildingHouse.Status.Normal) {
			lineRed.renderer.enabled = false;
			lineGreen.renderer.enabled = false;
			info.mesh = infoMesh[2+house.level];
			// A homeMaxLevel of 0 means no cap. Otherwise, a house at or above the cap shows
			// infoMesh[18].
			if (BalanceGame._this.homeMaxLevel != 0 && house.level >= BalanceGame._this.homeMaxLevel) {
				info.mesh = infoMesh[18];
			}
			animationLine = null;
		}
		if (house.GetStatus == BuildingHouse.Status.Update) {
			lineRed.renderer.enabled = false;
			lineGreen.renderer.enabled = true;
			info.mesh = infoMesh[0];
			animationLine = lineGreen;
			animationLine.localScale = new Vector3(house.GetValueLine, 1, 1);
		}
		if (house.GetStatus == BuildingHouse.Status.Degradation) {
			lineRed.renderer.enabled = true;
			lineGreen.renderer.enabled = false;
			info.mesh = infoMesh[1];
			animationLine = lineRed;
			animationLine.localScale = new Vector3(house.GetValueLine, 1, 1);
		}
		if (house.GetStatus == BuildingHouse.Status.Population) {
			lineRed.renderer.enabled = false;
			lineGreen.renderer.enabled = true;
			info.mesh = infoMesh[2+house.level];
			animationLine = lineGreen;
			animationLine.localScale = new Vector3(house.GetValueLine, 1, 1);
		}
	}
	
	/// <summary>
	/// Balance runs before the red icons so that the required icons are already unblocked when
	/// their red effect is set.
	/// </summary>
	protected override void Start () {
		base.Start();
		
		buttons[0].eventPushOnButton += CloseDefault;
		
		UpdateBalanceHousePanel();
		UpdateRedIconsHousePanel();
		UpdateStatusHousePanel();
		UpdateNomberLevelHousePanel();
		
		UpdateLine();
	}
	
	protected override void Update () {
		base.Update();
		UpdateLine();
	}
	
	/// <summary>
	/// The visible bar's x scale follows the house's GetValueLine value.
	/// </summary>
	private void UpdateLine() {
		if (animationLine != null) animationLine.localScale = new Vector3(house.GetValueLine, 1, 1);
	}
		
	/// <summary>
	/// Mirrors SetHouse, so closed panels stop receiving house events.
	/// </summary>
	protected override void CloseDefault (MGUIButton button) {
		house.eventUpdateLevel -= UpdateBalanceHousePanel;
		house.eventUpdateLevel -= UpdateNomberLevelHousePanel;
		house.eventUpdateRedIcons -= UpdateRedIconsHousePanel;
		house.eventUpdateStatus -= UpdateStatusHousePanel;

		if (pointer != null) Destroy(pointer);
		base.CloseDefault(button);
	}

}
