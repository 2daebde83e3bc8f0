/*
 * Runs one building fire in stages driven by a countdown: smoke and an alert, then open flames,
 * then cinders and removal of the building. Create enforces the map-wide limit, raises countFire,
 * places the icon and subscribes StopFire to the building's eventDestroy. StopFire, reached from
 * FireInspection or from the building's removal, halts the effects, raises eventEndFire, and
 * through Remove unsubscribes, lowers countFire and destroys itself.
 */
using UnityEngine;

public class BuilderFire : MonoBehaviour {
	
	private const float TIME_TO_FIRS_EXPLORE = 15f;
	private const float TIME_TO_REMOVE_STRUCTURE = 15f;
	
	private BaseBuilding building;
	
	private float time;
	/// <summary>
	/// Stage counter; time starts at 0, so stage 1 begins on the first Update.
	/// </summary>
	private int stadia;
	private ParticleSystem particleSystemSmoke;
	private ParticleSystem particleSystemFire;
	private Vector3 posFx;
	
	private bool stop;
	
	private Transform icoFire;
	
	public event EventHandler eventEndFire;
	
	void Start() {
		posFx = building.GetTransform.position + new Vector3(-1.5f, 5f, -1.5f);
	}
	
	void Update() {
		if (!stop) {
			// Example: stage 1 starts at once, stage 2 after 15 seconds and stage 3 after another
			// 15, so the building is lost about 30 seconds after the fire starts.
			if ((time -= Time.deltaTime) <= 0f) {
				stadia++;
				if (stadia == 1) {
					particleSystemSmoke = ((GameObject)Instantiate(ControllerFX._this.fxOnlySmokeFire, posFx, 
					new Quaternion())).GetComponent<ParticleSystem>();
					time = TIME_TO_FIRS_EXPLORE;
					AttentionUp.AddFire(this);
				}
				if (stadia == 2) {
					Instantiate(ControllerFX._this.fxBuildingCrashSmoke, posFx, new Quaternion());
					particleSystemSmoke.Stop();
					Destroy(particleSystemSmoke.gameObject, 1f);
					particleSystemFire = ((GameObject)Instantiate(ControllerFX._this.fxFire, posFx, 
					new Quaternion())).GetComponent<ParticleSystem>();
					time = TIME_TO_REMOVE_STRUCTURE;
				}
				if (stadia == 3) {
					// Moves the counter past 3, so no stage branch runs again.
					stadia++;
					particleSystemFire.Stop();
					Destroy(particleSystemFire.gameObject, 3f);
					if (icoFire != null) {
						Destroy(icoFire.gameObject);
						icoFire = null;
					}
					Vector3 pos = building.GetTransform.position;
					PanelHelpPrefect.LoadPanel();
					Instantiate(ControllerFX._this.prefCinder, pos, ControllerFX._this.prefCinder.transform.rotation);
					// This raises eventDestroy, which calls StopFire, so countFire drops and this
					// object is destroyed the same way as an extinguished fire; icoFire was
					// already nulled above.
					building.Remove();
				}
			}
		}
	}
	
	#region Static
	
	public static BuilderFire Create(BaseBuilding b) {
		// Returns null once countFire reaches the limit, and the building stays unburnt.
		if (Statistic.Instance.countFire < BalanceCollections._this.maxFireInMap) {
			Statistic.Instance.countFire++;
			BuilderFire bF = new GameObject("BuilderFire").AddComponent<BuilderFire>();
			bF.icoFire = ((GameObject)Instantiate(ControllerFX._this.prefIcoFire)).transform;
			bF.icoFire.GetComponent<FxIcoFire>().SetPosition(b.GetTransform.position);
			bF.building = b;
			b.eventDestroy += new EventHandler(bF.StopFire);
			return bF;
		}
		return null;
	}
	
	#endregion
	
	#region Stop
	
	public void StopFire() {
		stop = true;
		if (particleSystemSmoke != null) {
			particleSystemSmoke.Stop();
			Destroy(particleSystemSmoke.gameObject, 3f);
		}
		if (particleSystemFire != null) {
			particleSystemFire.Stop();
			Destroy(particleSystemFire.gameObject, 3f);
		}
		if (eventEndFire != null) {
			eventEndFire();
		}
		Remove();
	}
	
	private void Remove() {
		// A new delegate for the same target and method compares equal, so this removes the
		// subscription made in Create.
		building.eventDestroy -= new EventHandler(StopFire);
		Statistic.Instance.countFire--;
		if (icoFire != null) {
			Destroy(icoFire.gameObject);
		}
		Destroy(gameObject);
	}
	
	public VectorMap GectVectorMap { get { return building.GetVectorMap; } }
	
	#endregion
	
}
