/*
 * Wanders a unit over neighbouring structures marked notRemove and never steps straight back onto
 * the cell it just left. When no such neighbour exists, the unit calls InEndPoint and removes
 * itself; oldVm is refreshed after each finished cell.
 */
using UnityEngine;

public class MoveUnitOnCentralRoad : MoveUnit
{
	protected MoveTo goingTo;
	private VectorMap oldVm;
	
	protected override void Start()
	{
		base.Start();
		oldVm = GetTicVectorMap;
	}
	
    protected override void Fineshed ()  
	{
		base.Fineshed();
		oldVm = GetTicVectorMap;
    }

	
	// каждый раз выбираем направление которые не совпадает с пройденой клеткой oldVm
	protected override void SelectDirection ()	
	{
		bool next = false;
		// Every qualifying neighbour calls SetGoingTo, so the last one in GetMoves order is the
		// direction that is kept.
		foreach (VectorMap v in VectorMap.GetMoves) 
		{
			BaseStructure bs = Map.GetBaseStructure(GetTicVectorMap+v);
			if (bs != null) 
			if (bs.notRemove)
			if (!oldVm.IsCopy(GetTicVectorMap+v))
			{
				goingTo = GetTicVectorMap.GetMoveTo(GetTicVectorMap + v);
				SetGoingTo(goingTo);
				next = true;
			}
		}
		
		if (!next) {
			InEndPoint();
			Remove();
		}
	}
	

	
	protected virtual void InEndPoint () {

	}	
}
