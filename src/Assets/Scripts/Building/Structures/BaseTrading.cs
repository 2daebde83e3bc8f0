/*
 * Registers itself in Statistic's trading list on Start and leaves it on Remove; Trading is a
 * plain flag set by other code.
 */
using UnityEngine;

public class BaseTrading : BaseBuilding {
	
	private bool trading;
	
	protected override void Start() {
		base.Start();
		Statistic.Instance.listTradingBuilding.Add(this);
	}
	
	public bool Trading { get { return trading; } set { trading = value; } }
	
	public override void Remove() {
		Statistic.Instance.listTradingBuilding.Remove(this);
		base.Remove();
	}
	
}
