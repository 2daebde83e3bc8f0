/*
 * Walks a unit out from its building along road cells, picking at each cell a random road turn
 * that is not straight back, and calling FireInspection on every adjacent non-road building. Each
 * chosen turn is recorded in the building's pathCloud, so at a cell already visited a turn not yet
 * taken there is preferred. The unit is removed when the building raises eventDestroy, at a dead
 * end with no road behind, or after a fixed number of finished steps.
 */
using UnityEngine;

public class ManPrefect : MoveUnit {
    private const int COUNT_POINT_TO_REMOVE = 50;// может выпихнуть сам себя из пути
    private int countMovedPoint;
    public int CountMovedPoint { get { return countMovedPoint; } }
    public MeshScrolling meshScrolling;
    private MoveTo goingTo;
    private MoveTo[] listTurns = new MoveTo[4];
    private MoveTo[] listNewTurns = new MoveTo[4];
    private int countRoadTurn;
    private BaseBuilding building;
    protected override void Start() {
        base.Start();
        meshScrolling.SetSpeed = 10 * speedMove;
    }

    public void SetBuilding(BaseBuilding building) {
        this.building = building;
        this.building.eventDestroy += new EventHandler(DestroyBuilding);
    }

    protected override void Fineshed() {
        base.Fineshed();
        if (building != null) {
            foreach (VectorMap mv in VectorMap.GetMoves) {
                VectorMap findBuildingPosition = GetTicVectorMap + mv;
                if (Map.InRank(findBuildingPosition)) {
                    if (Map.GetBuildingClass(findBuildingPosition) != BuildingClass.nothing && Map.GetBuildingClass(findBuildingPosition) != BuildingClass.Roads) {
                        BaseBuilding baseBuild = Map.GetBaseStructure(findBuildingPosition) as BaseBuilding;
                        if (baseBuild != null)
                            baseBuild.FireInspection(this);
                    }
                }
            }
        }

        // The post-increment compares the old value: calls with old values 0 to 50 pass, and the
        // 52nd call (old value 51) removes the unit.
        if (countMovedPoint++ > COUNT_POINT_TO_REMOVE)
            Remove();
    }

    protected override void SelectDirection() {
        countRoadTurn = 0;
        for (MoveTo mt = MoveTo.Left; mt < MoveTo.number; mt++) {
            bool hardBreak = false;
            if (goingTo != MoveTo.nothing && mt == RevertMove(goingTo))
                hardBreak = true;

            if (!hardBreak && Map.GetBuildingClass(GetTicVectorMap + VectorMap.GetMove(mt)) == BuildingClass.Roads) {
                listTurns[countRoadTurn++] = mt;
            }
        }

        if (countRoadTurn != 0) {
            int selector = Random.Range(0, countRoadTurn);
            int countSelecterNewMove = 0;
            // Filtering runs only when there is a real choice and pathCloud marks this cell as
            // visited; lstNoGo holds the turns already taken here. SetBuilding must have been
            // called first.
            if (countRoadTurn > 1 && building.pathCloud.IsOldMoveTo(GetTicVectorMap)) {
                MoveTo[] lstNoGo = building.pathCloud.GenerateListMoveTo(GetTicVectorMap);
                for (int i = 0; i < countRoadTurn; i++) {
                    bool isOldMove = false;
                    for (int n = 0; n < lstNoGo.Length; n++) {
                        if (listTurns[i] == lstNoGo[n])
                            isOldMove = true;
                    }
                    if (isOldMove == false)
                        listNewTurns[countSelecterNewMove++] = listTurns[i];
                }
                if (countSelecterNewMove > 0) {
                    selector = Random.Range(0, countSelecterNewMove);
                    // Copies the chosen new turn into listTurns at the same index so the
                    // assignment below uses it; with new turns [Up, Right] and selector 1,
                    // listTurns[1] becomes Right.
                    listTurns[selector] = listNewTurns[selector];
                } else
                    building.pathCloud.ResetMoveTo(GetTicVectorMap);
            }

            goingTo = listTurns[selector];
            building.pathCloud.Add(GetTicVectorMap, listTurns[selector]);
        }

        if (countRoadTurn == 0) {
            goingTo = RevertMove(goingTo);
            if (Map.GetBuildingClass(GetTicVectorMap + VectorMap.GetMove(goingTo)) != BuildingClass.Roads)
                Remove();
        }

        if (goingTo != MoveTo.nothing) {
            SetGoingTo(goingTo);
            // Animation keys by direction are Down 0, Right 1, Up 2, Left 3.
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

    private void DestroyBuilding() {
        Remove();
    }

    public override void Remove() {
        if (building != null)
            building.eventDestroy -= new EventHandler(DestroyBuilding);
        base.Remove();
    }
}
