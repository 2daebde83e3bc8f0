using UnityEngine;

public class BaseGardenStatue : BaseStructure {
	
	private const float RANGE = 10f;
	
	protected override void Start() {
		base.Start();
		Add();
	}
	
	private void Add() {
		foreach (BuildingHouse BH in Statistic.Instance.listHouse) {
			if (Vector3.Distance(GetVectorMap.GetVector3, BH.GetVectorMap.GetVector3) <= RANGE) {
				BH.GardenStatueAdd(this);
			}
		}
	}
	
	public override void Remove() {
		foreach (BuildingHouse BH in Statistic.Instance.listHouse) {
			if (Vector3.Distance(GetVectorMap.GetVector3, BH.GetVectorMap.GetVector3) <= RANGE) {
				BH.GardenStatueRemove(this);
			}
		}
		base.Remove();
	}
	
}
