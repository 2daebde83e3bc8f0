/*
 * Places one structure per click. Activate arms the shared instance with a prefab, spawns a
 * MarkForBuild and clears the click that opened the tool. Each Update moves the mark to the cell
 * under the cursor, tinted by IsPlace. A left click on the map runs Build's checks in order: free
 * cells, right earth, a central road beside the traders' house, a cap on trading buildings, then
 * price. The first failure shows a notice or the no-goods message and stops. On success the goods
 * are taken, the prefab is spawned under TreeStructures.Buildings and eventBuilding gets the new
 * structure.
 */
using UnityEngine;

/// <summary>
/// Постройка строения: метка идёт за курсором, клик ставит строение на карту
/// </summary>
public class BuilderStructure : MonoBehaviour {
	
	public static BuilderStructure _this;
	
	public event EventHandlerBaseStructure eventBuilding;
	
	private GameObject prefab;
	private BaseStructure structure;
	private bool active;
	private MarkForBuild mark;
	
	void Awake() {
		useGUILayout = false;
		_this = this;
	}
	
	void OnDestroy() {
		_this = null;
	}
	
	void Update() {
		if (active) {
			VectorMap vm = VectorMap.Convert(ControllerInput.GetVector3);
			mark.SetPosition(vm, structure.size, IsPlace(structure, vm));
			if (ControllerInput.PushRightButton) {
				PanelBuildCancel.Close();
			} else if (ControllerInput.Push && ControllerInput.PickOnMap) {
				Build(vm);
			}
		}
	}
	
	private void Build(VectorMap vm) {
		// An occupied or off-map spot fails silently; the mark already reflects IsPlace there.
		if (!IsFree(structure, vm)) {
			return;
		}
		if (!IsEarth(structure, vm)) {
			AttentionEarth();
			return;
		}
		if (structure.tipStructure == Structures.HouseTraders && !IsCentralRoad(vm)) {
			PanelAttention.LoadPanel(PanelAttention.Attention.CentralRoad);
			return;
		}
		// торговых зданий не больше, чем кнопок в списке торговцев
		if (structure is BaseTrading && Statistic.Instance.listTradingBuilding.Count >= MGUIPanelLoader._this.prefPanelListTraders.GetComponent<PanelListTraders>().butTrading.Length) {
			PanelAttention.LoadPanel(PanelAttention.Attention.MaximumBuilding);
			return;
		}
		if (!structure.price.IsPrice()) {
			ControllerTrading.NoGoods();
			return;
		}
		structure.price.DecGoods();
		GameObject go = (GameObject)Instantiate(prefab, vm.GetVector3, prefab.transform.rotation);
		go.transform.parent = TreeStructures.Buildings;
		Sound.Play(SoundBase.build);
		if (eventBuilding != null) {
			eventBuilding(go.GetComponent<BaseStructure>());
		}
	}
	
	// торговцам нужна центральная дорога рядом
	private bool IsCentralRoad(VectorMap vm) {
		// Only cells touching a side of the footprint count; a diagonal corner neighbour does not.
		// The central road is recognised as a Roads structure with notRemove set.
		foreach (VectorMap p in ListPointsSize.GetListOutBoxPoints(structure.size)) {
			BaseStructure bs = Map.GetBaseStructure(vm + p);
			if (bs != null && bs.notRemove && bs.buildingClass == BuildingClass.Roads) {
				return true;
			}
		}
		return false;
	}
	
	private void AttentionEarth() {
		EarthTipFor earth = structure.StructOnEarth;
		if (earth == EarthTipFor.Forest) {
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForForest);
		}
		if (earth == EarthTipFor.FarmEarth) {
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForFarm);
		}
		if (earth == EarthTipFor.Harbor) {
			PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForRiver);
		}
		// Ore ground serves both stone and iron, so the structure type picks the notice.
		if (earth == EarthTipFor.Ore) {
			if (structure.tipStructure == Structures.Quarry) {
				PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForStone);
			} else {
				PanelAttention.LoadPanel(PanelAttention.Attention.PlaceForIron);
			}
		}
	}
	
	/// <summary>
	/// Все клетки строения на карте и свободны
	/// </summary>
	public static bool IsFree(BaseStructure bs, VectorMap vm) {
		// vm is the footprint's corner with the largest X and Z; for a 2x2 structure at (5,5), the
		// cells (4,4) to (5,5) are checked.
		foreach (VectorMap p in ListPointsSize.GetListBoxPoints(bs.size)) {
			if (!Map.InRank(vm + p) || Map.GetBaseStructure(vm + p) != null) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Все клетки строения с той землёй, которая ему нужна
	/// </summary>
	public static bool IsEarth(BaseStructure bs, VectorMap vm) {
		foreach (VectorMap p in ListPointsSize.GetListBoxPoints(bs.size)) {
			if (Map.GetEarthTip(vm + p) != bs.StructOnEarth) {
				return false;
			}
		}
		return true;
	}
	
	public static bool IsPlace(BaseStructure bs, VectorMap vm) {
		return IsFree(bs, vm) && IsEarth(bs, vm);
	}
	
	public void Cansel() {
		active = false;
		if (mark != null) {
			Destroy(mark.gameObject);
		}
		mark = null;
	}
	
	#region Static
	
	public static void Activate(GameObject prefab) {
		PanelBuildCancel.Close();
		_this.prefab = prefab;
		_this.structure = prefab.GetComponent<BaseStructure>();
		_this.mark = ((GameObject)Instantiate(CollectionsPrefabsGame.MarkForBuild)).GetComponent<MarkForBuild>();
		_this.active = true;
		// Without this, the press that chose the building would also place it in this frame,
		// because Push ignores the cleared frame.
		ControllerInput.Clear();
		PanelBuildCancel.ActivateBuildBuilding(_this);
	}
	
	public static bool Active {
		get { return _this != null && _this.active; }
	}
	
	public static BaseStructure GetBaseStructure() {
		return _this.structure;
	}
	
	#endregion
	
}
