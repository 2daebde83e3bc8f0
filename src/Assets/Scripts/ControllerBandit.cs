/*
 * Drives bandit waves for a level by a countdown timer. Each time it expires, the wave size goes
 * into Statistic.Instance.generateBandits and the timer is rerolled. The base size grows by one
 * per wave up to a cap. A help level forces single-bandit waves until CanselHelpLevel is called.
 * The object destroys itself when BalanceGame says the level has no bandits.
 */
using UnityEngine;

public class ControllerBandit : MonoBehaviour {
	private const int MAX_RND = 4; // 4
	
	public float minTimeToNextGo;
	public float maxTimeToNextGo;
	public int minBanditsGo;
	public int maxBanditsGo;
	public bool helpLevel;
	private int movedBandits;
	private float timer;
	/// <summary>
	/// Base wave size, starting at minBanditsGo and raised by one after each wave while below the
	/// cap.
	/// </summary>
	private int amoundBandits;
	public static ControllerBandit _this;
	
	// Use this for initialization
	void Awake() {
		_this = this;
	}
	
	private void OnDestroy() {
		_this = null;
	}
	
	void Start () {
		timer = Random.Range( minTimeToNextGo, maxTimeToNextGo );
		amoundBandits = minBanditsGo;
		if( !BalanceGame._this.isBanditsInLevel ) {
			Destroy( gameObject );
		}
		if( helpLevel ) {
			// A help level gives a fixed 7 second delay before its first wave.
			timer = 7f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( (timer-=Time.deltaTime) <= 0 ) {
			// The integer Random.Range excludes its upper bound, so rnd is 1, 2 or 3.
			int rnd = Random.Range( 1, MAX_RND );
			int amount = amoundBandits + rnd;
			// The cap leaves room for the largest rnd so waves stay within maxBanditsGo: with
			// maxBanditsGo 10, growth stops at 7 and the biggest wave is 7+3=10.
			if( amoundBandits < ( maxBanditsGo - ( MAX_RND - 1 ) ) ) {
				amoundBandits += 1;
			}
			if( helpLevel ) {
				amount = 1;
				BalanceGame._this.elementPanelBasicObjects[18] = true;
			}
			Statistic.Instance.generateBandits = amount;
			timer = Random.Range( minTimeToNextGo, maxTimeToNextGo );
		}
	}
	
	public void CanselHelpLevel() {
		helpLevel = false;
		// Rerolls the timer so the next wave uses the normal interval instead of the help-level
		// one.
		timer = Random.Range( minTimeToNextGo, maxTimeToNextGo );
	}
}
