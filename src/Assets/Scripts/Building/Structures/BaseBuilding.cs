/*
 * Extends BaseStructure with fire and bandit behaviour, a list of reasons a building is blocked,
 * and helpers that find road cells bordering its footprint. While prefect mode is on, Update
 * counts down to a fire only while no fire burns anywhere on the map, then starts one through
 * BuilderFire.Create. FireInspection puts the fire out and restarts the countdown. Remove raises
 * eventDestroy so an attached BuilderFire stops and unsubscribes before the structure is
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseBuilding : BaseStructure {
	
	public enum Prevents {
		noGoods,
		NoRoad,
		noJobs,
		noPathToWarehouse,
		fullWarehouse
	}
	
	public Structures targetBuilding;
	public List<Prevents> prevents = new List<Prevents>();
	public BuildingPrevent prevent;
	/// <summary>
	/// Set by subclasses together with prevents and prevent; exposed read-only through IsPrevent.
	/// </summary>
	protected bool isPrevent;
	public PathHistory pathCloud = new PathHistory();
	
	public ParticleSystem smoke, smoke2;
	
	/// <summary>
	/// Marks the building as able to catch fire; it also gates bandit spawning in GenerateBandits.
	/// </summary>
	public bool fire;
	public bool fastFire;
	private float timerToFire;
	/// <summary>
	/// True while a BuilderFire is attached to this building.
	/// </summary>
	private bool isFire;
	private BuilderFire builderFire;
	
	private float timerGenBandits;
	
	private List<VectorMap> roadAroundHouse = new List<VectorMap>();
	
	protected override void Start() {
		base.Start();
		timerToFire = BalanceCollections.TimeToFireBuilding;
		if (fastFire) {
			// fastFire replaces the balance delay with a fixed 15 seconds.
			timerToFire = 15f;
		}
	}
	
	protected override void Update() {
		base.Update();
		if (BalanceGame.PrefectON) {
			if (fire) {
				if (!isFire) {
					// If Create returns null because the map's fire limit is reached, timerToFire
					// stays at or below zero and Create is retried on the next frame.
					if (timerToFire <= 0) {
						builderFire = BuilderFire.Create(this);
						if (builderFire != null) {
							isFire = true;
						}
					} else {
						// The countdown advances only while Statistic reports no fire burning
						// anywhere on the map.
						if (Statistic.Instance.countFire == 0) {
							timerToFire -= Time.deltaTime;
						}
					}
				}
			}
		}
		GenerateBandits();
	}
	
	public event EventHandler eventDestroy;
	
	private void GenerateBandits() {
		if (fire) {
			// timerGenBandits starts at 0, so the first check happens on the first frame; later
			// checks wait a random 5 to 10 seconds.
			if ((timerGenBandits -= Time.deltaTime) < 0f) {
				// generateBandits is a pending count shared by all buildings: the first fire-prone
				// building with a bordering road to reach here spawns all of them and zeroes it.
				if (Statistic.Instance.generateBandits > 0) {
					ScanRoadAroundHouse();
					if (IsRoadAroundHouse()) {
						VectorMap cell = roadAroundHouse[Random.Range(0, roadAroundHouse.Count)];
						BanditCreator.StartBandit(Statistic.Instance.generateBandits, cell.GetVector3);
						Statistic.Instance.generateBandits = 0;
					}
				}
				timerGenBandits = Random.Range(5f, 10f);
			}
		}
	}
	
	public bool IsPrevent { get { return isPrevent; } }
	
	public bool IsFire { get { return isFire; } }
	
	/// <summary>
	/// Accepts a unit or null. An active fire is stopped and the unit shows an emotion; then, with
	/// prefect mode on, a fire-prone building gets a fresh countdown.
	/// </summary>
	public void FireInspection(MoveUnit unit) {
		if (isFire) {
			builderFire.StopFire();
			if (unit != null) {
				unit.CreateEmotion(EmotionsCreator.ListEmotions.pogar_ptushin);
			}
			isFire = false;
		}
		if (BalanceGame.PrefectON) {
			if (fire) {
				isFire = false;
				timerToFire = BalanceCollections.TimeToFireBuilding;
			}
		}
	}
	
	/// <summary>
	/// Returns false if the building is already burning, or if Create returns null because of the
	/// map's fire limit.
	/// </summary>
	public bool FireActivate(Bandit b) {
		if (isFire == false) {
			builderFire = BuilderFire.Create(this);
			if (builderFire != null) {
				timerToFire = 0;
				isFire = true;
				b.CreateEmotion(EmotionsCreator.ListEmotions.bandit);
				return true;
			}
		} else {
			return false;
		}
		return false;
	}

	
	protected void ScanRoadAroundHouse() {
		// The offsets around a footprint of this size are added to the building's own map cell,
		// and only cells whose class is Roads are kept.
		VectorMap[] pointsAroundTheHouse = ListPointsSize.GetListOutBoxPoints(size);
		roadAroundHouse.Clear();
		for (int i = 0; i < pointsAroundTheHouse.Length; i++) {
			if (Map.GetBuildingClass(GetVectorMap + pointsAroundTheHouse[i]) == BuildingClass.Roads) {
				roadAroundHouse.Add(GetVectorMap + pointsAroundTheHouse[i]);
			}
		}
	}
	
	protected VectorMap GetRndRoadAroundHouse() {
		// Needs a prior ScanRoadAroundHouse that found at least one road; on an empty list the
		// index 0 access throws.
		return roadAroundHouse[Random.Range(0, roadAroundHouse.Count)];
	}
	
	protected bool IsRoadAroundHouse() {
		if (roadAroundHouse.Count > 0) {
			return true;
		}
		return false;
	}
	
	public virtual void PopulationAddFoundStructure(BaseStructure bs, PopulationBuilding p) {}
	
	public void DoEventDestroy() {
		if (eventDestroy != null) {
			eventDestroy();
		}
	}
	
	/// <summary>
	/// A burning building skips the smoke in BuildFx. eventDestroy fires before base.Remove
	/// destroys the object, so BuilderFire can stop and unsubscribe first.
	/// </summary>
	public override void Remove() {
		if (isFire) {
			playBuildFx = false;
		}
		if (eventDestroy != null) {
			eventDestroy();
		}
		base.Remove();
	}
	
}
