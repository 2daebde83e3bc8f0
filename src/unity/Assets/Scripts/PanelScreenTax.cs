/*
 * Collects tax added through the static AddTax. While shown, it pays the tax into gold every
 * SecondToRentaTax seconds and then resets it to zero. The line shows progress through the period,
 * e.g. 2.5 of 10 seconds gives 0.25. The Show setter toggles the counting together with the
 * renderer, line, collider and number, and Start hides it.
 */
using UnityEngine;

public class PanelScreenTax : MonoBehaviour {

	public MGUILine line;
	
	public MGUINumberCollectionLine number;
	
	public MeshRenderer	_render;
	
	public int tax = 0;
	
	private float timeLine = 0;
	private float timeTo;
	
	private bool activate = false;
	
	private static PanelScreenTax _this;
	
	void Awake() {
		
		_this = this;
		
	}
	
	void OnDestroy() {
		
		_this = null;
		
	}
	
	void Start() {
		
		Show = false;
		
		timeTo = BalanceCollections.SecondToRentaTax;
		
		
	}
	
	void Update() {
		
		if ( activate ) {
			
			timeLine += Time.deltaTime;
			
			if ( timeLine > BalanceCollections.SecondToRentaTax ) {
				
				timeLine = 0;
				
				// The coin sound plays only when there is gold to pay.
				if ( tax > 0 ) {
					Sound.Play(SoundBase.coins);
				}
				
				ControllerTrading.IncreaseGoods(Goods.Gold, tax);
				
				tax = 0;
				
				number.SetNumber(tax);
				
			}
			
			line.Size = timeLine/timeTo;
			
		}
		
	}

	
	
	public bool Show {
		set {
		
			activate = value;
		
			_render.enabled = value;
			
			
			line.Show = value;

			collider.enabled = value;
			
			if ( value ) {
			
				number.SetNumber(tax);
			}else {
				number.Clear();
			}
			
			
		}
	}
	
	public static void AddTax(int gold) {
		_this.tax += gold;
		
		_this.number.SetNumber(_this.tax);
		
	}

	
	public static bool Activate {
		get {			
			return _this.activate;
		}
		set {
			_this.Show = value;
		}
	}
	
	
}
