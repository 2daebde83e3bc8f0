/*
 * Runs a fixed-period check: every balance.timeLine seconds, TimeCikl clears the prevent state,
 * flags NoRoad when no road borders the footprint, and raises eventEndMakeGoods. time starts at
 * zero, so the first check happens on the first Update.
 */
using UnityEngine;

public class BaseInfrastructure : BaseBuilding {
	
	public BalanceInfrastructure balance;
	
	private float time;
	
	public event EventHandler eventEndMakeGoods;
	
	protected override void Update() {
		base.Update();
		if ((time -= Time.deltaTime) <= 0) {
			time = balance.timeLine;
			TimeCikl();
		}
	}
	
	protected virtual void TimeCikl() {
		prevents.Clear();
		prevent.Deactivate();
		isPrevent = false;
		ScanRoadAroundHouse();
		if (!IsRoadAroundHouse()) {
			prevents.Add(Prevents.NoRoad);
			prevent.Activate();
			isPrevent = true;
		}
		if (eventEndMakeGoods != null) {
			eventEndMakeGoods();
		}
	}
	
}
