/*
 * A bandit wanders the roads at random, sets fire to the first eligible building next to it, and
 * then halts. Fineshed tries to set a fire on the neighbours of the current cell. If it succeeds,
 * it spends one unit from PanelScreenArmy.CountArmy to spawn a Soldier, which is given both this
 * bandit and that building. SelectDirection does nothing while stoping is set. Update clears
 * stoping after a 4 second pause, but only if no soldier was spawned, so a bandit that drew a
 * soldier stays where it is. The bandit is also removed once timeLife runs out, and Remove lowers
 * the global bandit count and raises eventRemove.
 */
using UnityEngine;

public class Bandit : MoveUnit {
    public MeshScrolling meshScrolling;
    public GameObject prefSoldier;
    public float timeLife = 30;
    private MoveTo goingTo;
    /// <summary>
    /// Scratch buffer for the road directions that SelectDirection finds; only the first
    /// countRoadTurn entries are valid.
    /// </summary>
    private MoveTo[] listTurns = new MoveTo[4];
    private int countRoadTurn;
    private VectorMap[] listStartPosition = new VectorMap[4];
    private bool stoping;
    private float stopingPause;
    private bool soldierCreated;
    public event EventHandler eventRemove;
    protected override void Start() {
        base.Start();
        // The walking speed is random between 0.8 and 1.1, and the sprite animation runs ten times
        // faster, so 0.9 gives an animation speed of 9.
        speedMove = Random.Range(0.8f, 1.1f);
        meshScrolling.SetSpeed = 10 * speedMove;
    }

    protected override void Update() {
        base.Update();
        timeLife -= Time.deltaTime;
        if (timeLife <= 0)
            Remove();

        if (stoping && !soldierCreated) {
            if ((stopingPause += Time.deltaTime) > 4.0f) {
                stopingPause = 0;
                stoping = false;
                SelectDirection();
            }
        }
    }

    protected override void Fineshed() {
        foreach (VectorMap mv in VectorMap.GetMoves) {
            VectorMap findBuildingPosition = GetTicVectorMap + mv;
            if (Map.InRank(findBuildingPosition)) {
                if (Map.GetBuildingClass(findBuildingPosition) != BuildingClass.nothing && Map.GetBuildingClass(findBuildingPosition) != BuildingClass.Roads) {
                    Structures s = Map.GetStructureTip(findBuildingPosition);
                    // Buildings of these types are never set on fire.
                    if (s != Structures.Barracks && s != Structures.Prefect && s != Structures.Well && s != Structures.Reservoir && s != Structures.HouseTraders && s != Structures.Harbor) {
                        BaseBuilding baseBuild = Map.GetBaseStructure(findBuildingPosition) as BaseBuilding;
                        if (baseBuild != null) {
                            bool fired = baseBuild.FireActivate(this);
                            // Because of the break, at most one building is fired per call, and
                            // only a successful fire stops the bandit and spawns a soldier.
                            if (fired) {
                                audio.Play();
                                stoping = true;
                                CreateSoldier(baseBuild);
                                break;
                            }
                        }
                    }
                }
            }
        }
        base.Fineshed();
    }

    protected override void SelectDirection() {
        if (!stoping) {
            base.SelectDirection();
            countRoadTurn = 0;
            VectorMap myPosition = GetTicVectorMap;
            // The bandit skips the direction it came from, so it only turns back at a dead end.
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

            // At a dead end the bandit turns round, and it is removed if the cell behind it is not
            // a road either.
            if (countRoadTurn == 0) {
                goingTo = RevertMove(goingTo);
                if (Map.GetBuildingClass(GetTicVectorMap + VectorMap.GetMove(goingTo)) != BuildingClass.Roads)
                    Remove();
            }

            if (goingTo != MoveTo.nothing) {
                SetGoingTo(goingTo);
                // Sprite frame keys for each heading are Down 0, Right 1, Up 2 and Left 3.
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

    public override void Remove() {
        Statistic.Instance.countBandits--;
        if (eventRemove != null)
            eventRemove();

        base.Remove();
    }

    private void CreateSoldier(BaseBuilding b) {
        // If there is no army left, soldierCreated stays false, so Update resumes walking after
        // the pause.
        if (PanelScreenArmy.CountArmy > 0) {
            soldierCreated = true;
            PanelScreenArmy.CountArmy--;
            VectorMap myPosition = GetTicVectorMap;
            int countStartPosition = 0;
            // The soldier spawns on a random adjacent road cell, or on the bandit's own cell if
            // none is found.
            foreach (VectorMap mv in VectorMap.GetMoves) {
                VectorMap test = GetTicVectorMap + mv;
                if (Map.GetBuildingClass(test) == BuildingClass.Roads)
                    listStartPosition[countStartPosition++] = test;
            }
            if (countStartPosition > 0)
                myPosition = listStartPosition[Random.Range(0, countStartPosition)];

            GameObject go = (GameObject)Instantiate(prefSoldier);
            go.transform.position = myPosition.GetVector3;
            Soldier s = go.GetComponent<Soldier>();
            s.Activate(this, b);
        }
    }
}
