/*
 * Moves a unit at random along road cells, never turning straight back, and removes it after
 * timeLife seconds. At a dead end it turns around only if it already has a direction and a coin
 * flip allows it; otherwise it is removed. It is also removed when the cell behind is not road.
 */
using UnityEngine;

public class Men : MoveUnit {
    public MeshScrolling meshScrolling;
    private MoveTo goingTo;
    private MoveTo[] listTurns = new MoveTo[4];
    public float timeLife = 15;
    private int countRoadTurn;
    protected override void Start() {
        base.Start();
        // Random speed in [0.8, 1.1] is set before the animation speed is scaled from it, so 0.9
        // gives 9.
        speedMove = Random.Range(0.8f, 1.1f);
        meshScrolling.SetSpeed = 10 * speedMove;
    }

    protected override void Update() {
        base.Update();
        timeLife -= Time.deltaTime;
        if (timeLife <= 0)
            Remove();
    }

    protected override void SelectDirection() {
        base.SelectDirection();
        countRoadTurn = 0;
        VectorMap myPosition = GetTicVectorMap;
        for (MoveTo mt = MoveTo.Left; mt < MoveTo.number; mt++) {
            bool hardBreak = false;
            if (goingTo != MoveTo.nothing && mt == RevertMove(goingTo))
                hardBreak = true;

            if (!hardBreak && Map.GetBuildingClass(myPosition + VectorMap.GetMove(mt)) == BuildingClass.Roads) {
                listTurns[countRoadTurn++] = mt;
            }
        }
        if (countRoadTurn != 0) {
            int selector = Random.Range(0, countRoadTurn);
            goingTo = listTurns[selector];
        }

        if (countRoadTurn == 0) {
            // Random.Range with ints excludes the upper bound, so this is a coin flip between 0
            // and 1.
            if (goingTo != MoveTo.nothing && Random.Range(0, 2) == 1) {
                goingTo = RevertMove(goingTo);
                if (Map.GetBuildingClass(GetTicVectorMap + VectorMap.GetMove(goingTo)) != BuildingClass.Roads)
                    Remove();

            } else
                Remove();
        }

        if (goingTo != MoveTo.nothing) {
            SetGoingTo(goingTo);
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
}
