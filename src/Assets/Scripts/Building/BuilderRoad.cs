/*
 * Lays or upgrades road cells while the left mouse button is held. Build or UpdateRoad arms the
 * shared instance with a prefab. Each Update then moves a mark to the cell under the cursor and,
 * on a held click, either places a new road on a free cell of the right earth or replaces an older
 * road type there. Every laid cell pays the prefab's price, and the first success in each
 * activation raises eventStartBuild.
 */
using UnityEngine;

/// <summary>
/// Постройка дорог (пока зажата кнопка мыши) и замена дорог на лучшие
/// </summary>
public class BuilderRoad : MonoBehaviour {
	
	public static BuilderRoad _this;
	
	public event EventHandler eventStartBuild;
	
	private GameObject prefRoad;
	private BaseStructure road;
	private bool activate;
	private bool modeUpdateRoad;
	private bool started;
	private Structures road1;
	private Structures road2;
	private Transform mark;
	
	void Awake() {
		useGUILayout = false;
		_this = this;
	}
	
	void OnDestroy() {
		_this = null;
	}
	
	void Update() {
		if (activate) {
			VectorMap vm = VectorMap.Convert(ControllerInput.GetVector3);
			mark.position = vm.GetVector3;
			if (ControllerInput.PushRightButton) {
				PanelBuildCancel.Close();
			} else if (ControllerInput.Pushing && ControllerInput.PickOnMap) {
				if (modeUpdateRoad) {
					Replace(vm);
				} else if (BuilderStructure.IsPlace(road, vm)) {
					if (Pay()) {
						GameObject go = (GameObject)Instantiate(prefRoad, vm.GetVector3, prefRoad.transform.rotation);
						go.transform.parent = TreeStructures.Buildings;
						Built();
					}
				}
			}
		}
	}
	
	// дорога заменяется лучшей, центральная остаётся центральной
	private void Replace(VectorMap vm) {
		BaseStructure old = Map.GetBaseStructure(vm);
		if (old == null || old.buildingClass != BuildingClass.Roads || old.tipStructure == road.tipStructure) {
			return;
		}
		if (old.tipStructure != road1 && old.tipStructure != road2) {
			return;
		}
		if (Pay()) {
			GameObject go = (GameObject)Instantiate(prefRoad, old.GetTransform.position, prefRoad.transform.rotation);
			go.transform.parent = old.GetTransform.parent;
			go.GetComponent<BaseStructure>().notRemove = old.notRemove;
			// ClearStructure frees only the cells that still point at old, so it has to run before
			// old is destroyed; a cell already taken by another structure is left alone.
			Map.ClearStructure(old);
			Destroy(old.gameObject);
			Built();
		}
	}
	
	private bool Pay() {
		if (!road.price.IsPrice()) {
			ControllerTrading.NoGoods();
			return false;
		}
		road.price.DecGoods();
		return true;
	}
	
	private void Built() {
		Sound.Play(SoundBase.buildDelMini);
		// started is reset in Activation, so eventStartBuild fires once per tool session, on its
		// first paid placement.
		if (!started) {
			started = true;
			if (eventStartBuild != null) {
				eventStartBuild();
			}
		}
	}
	
	private void Activation(GameObject pref, bool update) {
		prefRoad = pref;
		road = pref.GetComponent<BaseStructure>();
		modeUpdateRoad = update;
		started = false;
		// The mark is made once and reused across activations until Cansel destroys it.
		if (mark == null) {
			mark = ((GameObject)Instantiate(CollectionsPrefabsGame.MarkLine)).transform;
		}
		activate = true;
	}
	
	public void Cansel() {
		activate = false;
		modeUpdateRoad = false;
		if (mark != null) {
			Destroy(mark.gameObject);
		}
		mark = null;
	}
	
	#region Static
	
	public static BuilderRoad Build(GameObject prefRoad) {
		_this.Activation(prefRoad, false);
		return _this;
	}
	
	/// <summary>
	/// Заменять дороги road и roadUp на дорогу префаба
	/// </summary>
	public static BuilderRoad UpdateRoad(GameObject pref, Structures road, Structures roadUp) {
		_this.road1 = road;
		_this.road2 = roadUp;
		_this.Activation(pref, true);
		return _this;
	}
	
	public static bool Activate {
		get { return _this != null && _this.activate; }
	}
	
	public static bool ActivateModeUpdateRoad {
		get { return _this != null && _this.activate && _this.modeUpdateRoad; }
	}
	
	#endregion
	
}
