/*
 * Picks a walking animation for a central-road unit, adding a random offset so each unit shows one
 * of four sets of four direction keys.
 */
using UnityEngine;

public class MenOnCentralRoad : MoveUnitOnCentralRoad {
    public MeshScrolling meshScrolling;
    private int keyRndPopulation;
    protected override void Start() {
        // Int Random.Range(0, 4) yields 0 to 3, so the offset is 0, 4, 8 or 12; with 8, Up uses
        // key 10.
        keyRndPopulation = 4 * Random.Range(0, 4);
        base.Start();
        speedMove = Random.Range(0.8f, 1.1f);
        meshScrolling.SetSpeed = 10 * speedMove;
    }

    protected override void SelectDirection() {
        base.SelectDirection();
        if (goingTo != MoveTo.nothing) {
            if (goingTo == MoveTo.Down)
                meshScrolling.SetCurrentKey = keyRndPopulation;
            if (goingTo == MoveTo.Up)
                meshScrolling.SetCurrentKey = keyRndPopulation + 2;
            if (goingTo == MoveTo.Left)
                meshScrolling.SetCurrentKey = keyRndPopulation + 3;
            if (goingTo == MoveTo.Right)
                meshScrolling.SetCurrentKey = keyRndPopulation + 1;
        }
    }
}
