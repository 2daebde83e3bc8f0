/*
 * Root of every placed structure. Start converts the position to a map cell, registers the
 * structure with Map and, when soundFx is set, with Statistic's list, then plays the build smoke.
 * Remove deregisters it from both, plays the smoke, refunds part of the price, raises eventRemove
 * and destroys the object. SaveData and LoadData handle the map cell as two lines, which
 * subclasses extend after calling base.
 */
using UnityEngine;

public class BaseStructure : MonoBehaviour {
	
	public Sizes size;
	public Structures tipStructure;
	public EarthTipFor StructOnEarth;
	public BuildingClass buildingClass;
	public BalancePrice price;
	public bool notRemove;
	public MGUIDescriptionElement description;

	public bool playBuildFx;
	public bool soundFx;
	
	protected Transform _transform;
	protected VectorMap vectorMap;
	
	protected virtual void Awake() {
		useGUILayout = false;
		// Caches the transform for GetTransform and later position reads.
		_transform = transform;
	}
	
	protected virtual void Start() {
		if (soundFx) {
			Statistic.Instance.listBaseStructure.Add(this);
		}
		// vectorMap is set only here, so GetVectorMap is not meaningful before Start runs.
		vectorMap = VectorMap.Convert(_transform.position);
		Map.AddStructure(this);
		BuildFx();
		// LoadData clears playBuildFx before Start, so a loaded structure appears without smoke;
		// setting it here means its removal still shows smoke.
		playBuildFx = true;
	}
	
	protected void BuildFx() {
		if (playBuildFx) {
			// Only sizes x4_z4, x2_z2 and x8_z8 get the smoke, all at the same offset.
			if ((size == Sizes.x4_z4) || (size == Sizes.x2_z2)) {
				Instantiate(ControllerFX._this.fxBuildingDeleteSmoke, _transform.position + new Vector3(-1f, 3f, -1f), new Quaternion());
			}
			if (size == Sizes.x8_z8) {
				Instantiate(ControllerFX._this.fxBuildingDeleteSmoke, _transform.position + new Vector3(-1f, 3f, -1f), new Quaternion());
			}
		}
	}
	
	protected virtual void Update() {}
	
	public Transform GetTransform { get { return _transform; } }
	
	public VectorMap GetVectorMap { get { return vectorMap; } }
	
	public event EventHandler eventRemove;
	
	public virtual void Remove() {
		if (soundFx) {
			Statistic.Instance.listBaseStructure.Remove(this);
		}
		BuildFx();
		Map.ClearStructure(this);
		ReturnGoods();
		if (eventRemove != null) {
			eventRemove();
		}
		// Unity defers Destroy to the end of the frame, so eventRemove listeners still see a live
		// object.
		Destroy(gameObject);
	}
	
	protected virtual void ReturnGoods() {
		if (price != null) {
			price.ReturnGoodsPastDestroy();
		}
	}
	
	public void DescriptionActivate() {
		if (description != null) {
			description.Activate();
		}
	}
	
	#region SaveLoad
	
	public virtual void SaveData(System.IO.StreamWriter file) {
		file.WriteLine(vectorMap.X);
		file.WriteLine(vectorMap.Z);
	}
	
	public virtual void LoadData(System.IO.StreamReader file) {
		playBuildFx = false;
		int x = int.Parse(file.ReadLine());
		int z = int.Parse(file.ReadLine());
		// The saved cell becomes the world position with y fixed at 0.
		transform.position = new Vector3(x, 0f, z);
		transform.parent = TreeStructures.Buildings;
		// Any structure already at that cell is removed before this one takes its place.
		BaseStructure oldSt = Map.GetBaseStructure(new VectorMap(x, z));
		if (oldSt != null) {
			oldSt.Remove();
		}
	}
	
	#endregion
	
}
