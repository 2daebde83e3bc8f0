/*
 * Moves a caravan unit along the central road and reports to its Caravan. When goInCity is set,
 * after each direction choice it looks at neighbour cells for the HouseTraders building at the
 * position of buildingTriding and calls InHouseTraders. Otherwise, reaching the end point calls
 * OutCity. Activate must be called before movement, since both paths use caravan and
 * buildingTriding.
 */
using UnityEngine;

public class CaravanUnit : MoveUnitOnCentralRoad {
    public MeshScrolling meshScrolling;
    private Caravan caravan;
    public bool goInCity;
    private BaseTrading buildingTriding;
    protected override void Start () {
        base.Start();
	}

    protected override void SelectDirection() {
        base.SelectDirection();
        if (goInCity) {
            GoInCity();
        }

        if (goingTo != MoveTo.nothing) {
            if (goingTo == MoveTo.Down)
                meshScrolling.SetCurrentKey = 0;
            if (goingTo == MoveTo.Up)
                meshScrolling.SetCurrentKey = 2;
            if (goingTo == MoveTo.Left)
                meshScrolling.SetCurrentKey = 3;
            if (goingTo == MoveTo.Right)
                meshScrolling.SetCurrentKey = 1;
        }


    }

    private void GoOutCity() {
        caravan.OutCity(this);
    }

    private void GoInCity() {
        foreach (VectorMap mv in VectorMap.GetMoves) {
            if (Map.GetStructureTip(GetTicVectorMap + mv) == Structures.HouseTraders) {
                // Matching by position means only the trading building given to Activate counts,
                // not any HouseTraders beside the road.
                if (buildingTriding.GetVectorMap.IsCopy(Map.GetBaseStructure(GetTicVectorMap + mv).GetVectorMap))
                caravan.InHouseTraders(this);
            }
        }
    }

    protected override void InEndPoint() {
        if (goInCity == false) {
            GoOutCity ();
        }
    }

    public void Activate(Caravan c, bool setGoInCity, BaseTrading bt) {
        buildingTriding = bt;
        caravan = c;
        goInCity = setGoInCity;
    }
}
