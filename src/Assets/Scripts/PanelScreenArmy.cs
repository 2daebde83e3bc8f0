/*
 * Shows the barracks soldier count against its capacity and a progress line while a soldier is
 * trained. While active, Update checks every 1.5 seconds for one weapon and a free place; it then
 * consumes the weapon and fills the line over BalanceCollections.TimeCreateSoldier seconds before
 * adding one soldier. The static properties act on the single instance, and setting the capacity
 * clamps the count and shows or hides the panel.
 */
using UnityEngine;

public class PanelScreenArmy : MonoBehaviour {

	public MGUILine line;
	public MGUINumberCollectionLine number;
	public MGUINumberCollectionLine numberMax;
	public MeshRenderer _render;
	
	/// <summary>
	/// Seconds spent on the soldier being trained.
	/// </summary>
	private float timeLine = 0;
	/// <summary>
	/// Divisor for the progress line, read once in Start.
	/// </summary>
	private float timeTo = 0;
	private bool activate = false;
	private bool buildSoldier = false;
	private float timeScanGoods = 0;
	private int countArmy = 0;
	private int countPlaceInBarack = 0;
	
	private static PanelScreenArmy _this = null;

	void Awake () {
		_this = this;
	}
	
	void OnDestroy() {
		_this = null;
	}

	void Start () {
		Show = false;
		timeTo = BalanceCollections.TimeCreateSoldier;
	}
	
	void Update () {
		if ( activate ) {
			if ( ! buildSoldier ) {
				// The timer is decremented and tested in one expression, so a check happens at
				// most once per 1.5 seconds.
				if ( ( timeScanGoods -= Time.deltaTime ) <= 0) {
					timeScanGoods = 1.5f;
					if ( ControllerTrading.IsGoods(Goods.weapon, 1) && countArmy < countPlaceInBarack ) {
						ControllerTrading.DecreaseGoods(Goods.weapon, 1);
						buildSoldier = true;
					}
				}
			}
			if (buildSoldier) {
				timeLine += Time.deltaTime;
				if ( timeLine > BalanceCollections.TimeCreateSoldier ) {
					buildSoldier = false;
					timeLine = 0;
					countArmy ++;
					number.SetNumber(countArmy);
				}
				// Caps the count at capacity, which also cancels training once the barracks is
				// full.
				if ( countArmy >= countPlaceInBarack ) {
					buildSoldier = false;
					timeLine = 0;
					countArmy = countPlaceInBarack;
					number.SetNumber(countArmy);
				}
				line.Size = timeLine / timeTo;
			}
		}
	}

	/// <summary>
	/// Any Show call resets the training progress; on the help level showing also sets the count to
	/// 1.
	/// </summary>
	public bool Show {
		set {
			buildSoldier = false;
			timeLine = 0;
			activate = value;
			_render.enabled = value;
			line.Show = value;
			line.Size = 0;
			collider.enabled = value;
	 		if ( value && ControllerBandit._this.helpLevel ) {
				countArmy = 1;
			}
			if ( value ) {
				number.SetNumber(countArmy);
				numberMax.SetNumber(countPlaceInBarack);
			} else {
				number.Clear();
				numberMax.Clear();
			}
		}
	}

	public static void Activate() {
		_this.Show = true;
	}

	public static int CountArmy {
		get {
			return _this.countArmy;
		}
		set {
			_this.countArmy = value;
			_this.number.SetNumber( _this.countArmy );
		}
	}

	public static int CountPlaceInBarack {
		get {
			return _this.countPlaceInBarack;
		}
		// For example, with capacity set to 3 and 5 soldiers the count drops to 3; a positive
		// capacity shows an inactive panel, zero or less hides it.
		set {
			_this.countPlaceInBarack = value;
			_this.numberMax.SetNumber( _this.countPlaceInBarack );
			if ( CountArmy > _this.countPlaceInBarack ) {
				CountArmy = _this.countPlaceInBarack;
				_this.number.SetNumber(CountArmy);
			}
			if ( !_this.activate && _this.countPlaceInBarack > 0 ) {
				_this.Show = true;
			}
			if ( _this.countPlaceInBarack <= 0 ) {
				_this.Show = false;
			}
		}
	}

}
