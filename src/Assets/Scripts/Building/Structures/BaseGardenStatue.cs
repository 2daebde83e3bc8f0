/*
 * A garden or statue boosts houses within 10 units. On Start it registers with every house in
 * range and joins Statistic's list. The static AddToHouse lets a house built later collect every
 * listed statue in range. Remove withdraws it from both.
 */
using UnityEngine;

public class BaseGardenStatue : BaseStructure {
	
	private const float RANGE = 10f;
	
	protected override void Start() {
		base.Start();
		Add();
		Statistic.Instance.listGardenStatue.Add(this);
	}
	
	private void Add() {
		foreach (BuildingHouse BH in Statistic.Instance.listHouse) {
			// Distance is measured between the map-cell positions of the two structures, not their
			// transforms.
			if (Vector3.Distance(GetVectorMap.GetVector3, BH.GetVectorMap.GetVector3) <= RANGE) {
				BH.GardenStatueAdd(this);
			}
		}
	}
	
	// дом, построенный после сада или статуи, сам получает их баллы.
	public static void AddToHouse(BuildingHouse BH) {
		foreach (BaseGardenStatue GS in Statistic.Instance.listGardenStatue) {
			if (Vector3.Distance(GS.GetVectorMap.GetVector3, BH.GetVectorMap.GetVector3) <= RANGE) {
				BH.GardenStatueAdd(GS);
			}
		}
	}
	
	public override void Remove() {
		Statistic.Instance.listGardenStatue.Remove(this);
		foreach (BuildingHouse BH in Statistic.Instance.listHouse) {
			if (Vector3.Distance(GetVectorMap.GetVector3, BH.GetVectorMap.GetVector3) <= RANGE) {
				BH.GardenStatueRemove(this);
			}
		}
		// base.Remove runs last, after houses have dropped the bonus, because it destroys the
		// object.
		base.Remove();
	}
	
}
