/*
 * Runs a production building from two timers in Update. The population timer runs a
 * SpiderFinderCreator toward targetBuilding, stores whether a path exists, and spawns a worker on
 * a bordering road. The production timer calls MakeGoods every balance.timeLine seconds, or every
 * 3 seconds when there is no path. MakeGoods runs in two phases: a pending batch is delivered if
 * the warehouse has room, then road, path and input stock are checked, and if nothing blocks, the
 * inputs are consumed and a new batch is marked pending. Save and load keep the production timer
 * and the pending flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseFactory : BaseBuilding {
	
	private const float TIME_GENERATE_POPULATION = 20f;
	
	public BalanceFactory balance;
	public GameObject prefMan;
	public GameObject prefWorker;
	
	/// <summary>
	/// Holds the inputs found short on the latest MakeGoods call; it is rebuilt from empty each
	/// cycle.
	/// </summary>
	private List<Goods> listNoGoods = new List<Goods>();
	
	/// <summary>
	/// Set by each search in CiklGeteratorPopulation, which runs before MakeGoods in Update, so
	/// even the first production cycle sees a result; ResetRoad clears it.
	/// </summary>
	private bool foundPath;
	private float timerToGeneratePopulation;
	
	private float timeLine;
	protected bool creatingGoods;
	protected bool stopAnimation;
	
	private bool firstFind;
	
	public event EventHandler eventEndMakeGoods;
	
	protected override void Start() {
		base.Start();
	}
	
	public List<Goods> GetListNoGoods { get { return listNoGoods; } }
	
	protected virtual void MakeGoods() {
		// Blocking state is rebuilt from scratch each cycle, so a reason lasts only until the next
		// call.
		listNoGoods.Clear();
		prevents.Clear();
		prevent.Deactivate();
		isPrevent = false;
		if (creatingGoods) {
			// With room, and production of this good not stopped, the output is added and
			// creatingGoods is cleared. If production is stopped, the batch stays pending and is
			// retried next cycle.
			if (ControllerTrading.IsPlaceInWarehouse(balance.amountCreationGoods)) {
				if (!ControllerTrading.IsStopCreateGoods(balance.typeCreationGoods)) {
					creatingGoods = false;
					stopAnimation = false;
					ControllerTrading.IncreaseGoods(balance.typeCreationGoods, balance.amountCreationGoods);
				}
			} else {
				// A full warehouse keeps the batch pending and sets stopAnimation.
				PanelAttention.LoadPanel(PanelAttention.Attention.FullWarehouse);
				prevents.Add(Prevents.fullWarehouse);
				prevent.Activate();
				isPrevent = true;
				stopAnimation = true;
			}
		}
		ScanRoadAroundHouse();
		if (!IsRoadAroundHouse()) {
			prevents.Add(Prevents.NoRoad);
			isPrevent = true;
			prevent.Activate();
		}
		if (!foundPath) {
			prevents.Add(Prevents.noPathToWarehouse);
			isPrevent = true;
			prevent.Activate();
		}
		// The combined check decides whether any input is short; only then is each input tested on
		// its own to list the missing ones.
		if (!ControllerTrading.IsGoods(balance.typeGoodsForCreationThisFactory, 
			balance.amountGoodsForCreationThisFactory)) {
			for (int i = 0; i < balance.typeGoodsForCreationThisFactory.Length; i++) {
				if (!ControllerTrading.IsGoods(balance.typeGoodsForCreationThisFactory[i],
					balance.amountGoodsForCreationThisFactory[i])) {
					listNoGoods.Add(balance.typeGoodsForCreationThisFactory[i]);
				}
			}
			prevents.Add(Prevents.noGoods);
			isPrevent = true;
			prevent.Activate();
		}
		// Inputs are taken only when no batch is pending and no reason was recorded this cycle, so
		// a blocked factory keeps its stock. Example: an input of 2 wood against a stock of 5
		// drops it to 3, and the batch is delivered next cycle.
		if (!creatingGoods) {
			if (!isPrevent) {
				if (balance.amountGoodsForCreationThisFactory.Length != 0) {
					for (int i = 0; i < balance.typeGoodsForCreationThisFactory.Length; i++) {
						ControllerTrading.DecreaseGoods(balance.typeGoodsForCreationThisFactory[i],
							balance.amountGoodsForCreationThisFactory[i]);
					}
				}
				creatingGoods = true;
			}
		}
		// Raised every cycle, blocked or not, after prevents is final, so listeners read the new
		// state.
		if (eventEndMakeGoods != null) {
			eventEndMakeGoods();
		}
		// Smoke follows creatingGoods: it plays while a batch is pending and stops otherwise.
		if (smoke != null) {
			if (!creatingGoods) {
				if (smoke.isPlaying) {
					smoke.Stop();
					if (smoke2 != null) {
						smoke2.Stop();
					}
				}
			}
			if (creatingGoods) {
				if (!smoke.isPlaying) {
					smoke.Play();
					if (smoke2 != null) {
						smoke2.Play();
					}
				}
			}
		}
	}
	
	protected override void Update() {
		base.Update();
		CiklGeteratorPopulation();
		// A missing path shortens the next wait to 3 seconds, so production resumes soon after a
		// road appears.
		if ((timeLine -= Time.deltaTime) <= 0f) {
			timeLine = balance.timeLine;
			if (!foundPath) {
				timeLine = 3f;
			}
			MakeGoods();
		}
	}
	
	private void CiklGeteratorPopulation() {
		// The search interval is 20 seconds normally, about 6.7 seconds without a path, and 40
		// seconds when MoveUnit reports the map population full.
		if ((timerToGeneratePopulation -= Time.deltaTime) <= 0f) {
			SpiderFinderCreator spiderFinderCreator = new SpiderFinderCreator(this, targetBuilding);
			foundPath = spiderFinderCreator.IsPath();
			timerToGeneratePopulation = TIME_GENERATE_POPULATION;
			if (!foundPath) {
				timerToGeneratePopulation = TIME_GENERATE_POPULATION / 3f;
			}
			if (foundPath) {
				GenerateWorker();
				if (MoveUnit.FullPopulationInMap()) {
					timerToGeneratePopulation = TIME_GENERATE_POPULATION * 2f;
				}
			}
		}
	}
	
	private void GenerateWorker() {
		if (foundPath) {
			ScanRoadAroundHouse();
			if (IsRoadAroundHouse()) {
				// If the road has gone, ResetRoad clears foundPath, so MakeGoods reports
				// noPathToWarehouse until the next search.
				Instantiate(prefWorker, GetRndRoadAroundHouse().GetVector3, prefWorker.transform.rotation);
			} else {
				ResetRoad();	
			}
		}
	}
	
	public void ResetRoad() {
		foundPath = false;
	}
	
	public override void Remove() {
		base.Remove();
	}

	
	#region saveLoad
	
	/// <summary>
	/// Writes after the base coordinates, one value per line; LoadData must read them back in the
	/// same order.
	/// </summary>
	public override void SaveData(System.IO.StreamWriter file) {
		base.SaveData (file);
		file.WriteLine(timeLine);
		int save = creatingGoods ? 1 : 0;
		file.WriteLine(save);
	}
	
	public override void LoadData(System.IO.StreamReader file) {
		base.LoadData(file);
		timeLine = float.Parse(file.ReadLine());
		creatingGoods = int.Parse(file.ReadLine()) == 1 ? true : false;
		// A random search timer means loaded factories do not all search on the same frame.
		timerToGeneratePopulation = Random.Range(0f, TIME_GENERATE_POPULATION);
	}
	
	#endregion
	
}
