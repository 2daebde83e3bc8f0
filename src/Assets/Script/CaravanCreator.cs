/*
 * Spawns a caravan for a trade: into the city from a randomly chosen one of two road ends, or out
 * of the city from the trading building's cell. Both methods use the static instance set in Awake
 * and pass 3 and a direction flag to Caravan.Create.
 */
using UnityEngine;

public class CaravanCreator : MonoBehaviour
{
	public GameObject prefCaravan;
	public Transform roadA;
	public Transform roadB;
	
	private static CaravanCreator _this;
	
	private Vector3 vA;
	private Vector3 vB;
	
	void Awake () {
		_this = this;
	}
	
	void OnDestroy () {
		_this = null;
	}
	
	void Start() 
	{
		vA = roadA.position;
		vB = roadB.position;
	}
	
	
	public static void StartCaravanInCity (BaseTrading bt, TradingPack tp) {
		GameObject g = (GameObject)Instantiate(_this.prefCaravan);
		// The integer upper bound is exclusive, so this is a 50/50 choice between the two road
		// ends.
		if (Random.Range(0,2) == 1) 
		{
			 g.transform.position = _this.vA;
		} else {
			 g.transform.position = _this.vB;	
		}
		
		Caravan c = g.GetComponent<Caravan>();
		c.Create(3, tp, true, bt);
	}
	
	public static void StartCaravanOutCity (BaseTrading bt, TradingPack tp) {
		GameObject g = (GameObject)Instantiate(_this.prefCaravan);
		g.transform.position = bt.GetVectorMap.GetVector3;		
		Caravan c = g.GetComponent<Caravan>();
		c.Create(3, tp, false, bt);
	}
	
}
