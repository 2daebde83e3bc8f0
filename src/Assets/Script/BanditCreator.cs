/*
 * Spawns bandits from a prefab in timed batches. StartBandit, through the static instance set in
 * Awake, arms a batch with its size and start point. Update then creates one bandit every 0.5–1.5
 * seconds until the amount is used up. Each Create updates Statistic's bandit count and latest
 * bandit, and only the first bandit of a batch is passed to AttentionUp.
 */
using UnityEngine;

public class BanditCreator : MonoBehaviour {

	public GameObject prefBandit;
	public Transform roadA;
	public Transform roadB;
	
	private static BanditCreator _this;
	
	private Vector3 vA;
	private Vector3 vB;
	private Vector3 startPosition;
	private bool activateGenerate;
	private int amountGenBandit;
	private float pause;
	private bool startPosA;
	private bool addAttentionUp;
	
	void Awake () {
		_this = this;
	}
	
	void OnDestroy () {
		_this = null;
	}
	
	void Start () {
		// Only roadA is tested; once it is set, roadB is read as well.
		if (roadA != null) 
		{
			vA = roadA.position;
			vB = roadB.position;
		}
	}
	
	void Update () {
		
		if (activateGenerate) 
		{		
			// pause is not counted down while no batch is running. The first bandit ever appears
			// on the first frame, but a later batch first waits out the pause left from the
			// previous one.
			if ((pause-=Time.deltaTime) < 0) 
			{
				pause = Random.Range(0.5f,1.5f);
				Create();
				// An amount of 3 gives three bandits; an amount of 0 or less still gives one.
				if ((amountGenBandit-=1) <= 0) {
					activateGenerate = false;
				}
			}
		}
		
	}
	
	public void Create() {
		GameObject g = (GameObject)Instantiate(prefBandit);
		Bandit bandit = g.GetComponent<Bandit>();
		Statistic.Instance.countBandits++;		
		Statistic.Instance.bandit = bandit;
		
		// Vector3.zero means no explicit start, so an explicit start at the world origin falls
		// back to a road end.
		if (startPosition != Vector3.zero) {
			g.transform.position = startPosition;
		} else 
		if (startPosA) {
			g.transform.position = vA;
		} else {
			g.transform.position = vB;
		}	
		
		if (addAttentionUp) 
		{
			AttentionUp.AddBandit(bandit);
			addAttentionUp = false;
		}
	}
	
	public static void StartBandit (int amount) 
	{	
		// A call while a batch is still running is ignored.
		if (! _this.activateGenerate) 
		{		
			_this.addAttentionUp = true;
			_this.activateGenerate = true;
			_this.amountGenBandit = amount;
			// The integer Random.Range returns 0 or 1, so each road end is picked half the time.
			_this.startPosA = Random.Range(0,2) == 1 ? false : true;
			_this.startPosition = Vector3.zero;	
		}
	}
	
	public static void StartBandit (int amount, Vector3 v3) 
	{
		if (! _this.activateGenerate) 
		{
			_this.addAttentionUp = true;
			_this.activateGenerate = true;
			_this.amountGenBandit = amount;
			_this.startPosA = false;
			_this.startPosition = v3;
		}
	}
}
