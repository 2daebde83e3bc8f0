/*
 * A walker leaves a building, wanders the roads, reports each structure it passes back to that
 * building, and shows emotion icons. SetBuilding must be called before Start, because Start's
 * first ScanRoad calls the building with no null check and SelectDirection reads its pathCloud.
 * Fineshed rescans the neighbours and counts a step. SelectDirection picks the next road cell and
 * uses the building's shared pathCloud to avoid moves already taken from that cell. Once
 * PathStartRecord is called, the cell and heading are logged on each turn and beside each non-road
 * structure. The walker removes itself after a fixed number of steps, at some dead ends, or when
 * its building raises eventDestroy.
 */
using UnityEngine;

public class PopulationBuilding : MoveUnit {
    private const int COUNT_POINT_TO_REMOVE = 50;// может выпихнуть сам себя из пути
    private int countMovedPoint;
    public int CountMovedPoint { get { return countMovedPoint; } }
    public MeshScrolling meshScrolling;
    private MoveTo goingTo;
    private MoveTo oldGoingTo;
    private PathOnDirectionRecord path;
    private MoveTo[] listTurns = new MoveTo[4];
    private MoveTo[] listNewTurns = new MoveTo[4];
    private int countRoadTurn;
    private int keyRndPopulation;
    private BaseBuilding building;
    private int countHardRoadTurn;

    private int emotionPauzeRoad;
    private int emotionPauzeGrandGardenStatue;
    private bool pathRecord;
    protected override void Start() {
        ScanRoad();
        // Picks one of four sprite sets, giving a base key of 0, 4, 8 or 12. SelectDirection adds
        // 0 to 3 for the heading, so base 8 walking Up uses key 10.
        keyRndPopulation = 4 * Random.Range(0, 4);
        base.Start();
        speedMove = Random.Range(0.8f, 1.1f);
        meshScrolling.SetSpeed = 10 * speedMove;
    }

    public void PathStartRecord() {
        pathRecord = true;
        path = new PathOnDirectionRecord();
    }

    public void PathStopRecord() {
        pathRecord = false;
    }

    /// <summary>
    /// Does nothing unless PathStartRecord has created the record.
    /// </summary>
    private void PathRecord(VectorMap vm, MoveTo mt) {
        if (pathRecord)
            path.Add(vm, mt);
    }

    public PathOnDirectionRecord GetPathOnDirectionRecord { get { return path; } }

    public void SetBuilding(BaseBuilding building) {
        this.building = building;
        this.building.eventDestroy += new EventHandler(DestroyBuilding);
    }

    protected override void Fineshed() {
        base.Fineshed();
        if (building != null)
            ScanRoad();

        // The post-increment compares the old count, so removal happens on the 52nd call (51 >
        // 50).
        if (countMovedPoint++ > COUNT_POINT_TO_REMOVE)
            Remove();
    }

    private void ScanRoad() {
        foreach (VectorMap mv in VectorMap.GetMoves) {
            VectorMap findBuildingPosition = GetTicVectorMap + mv;
            if (findBuildingPosition.X >= 0 && findBuildingPosition.X < Map.SIZE && findBuildingPosition.Z >= 0 && findBuildingPosition.Z < Map.SIZE) {
                if (Map.GetStructureTip(findBuildingPosition) != Structures.nothing) {
                    // Only non-road structures mark a point in the recorded path, but every
                    // non-empty neighbour, roads included, is still reported to the building.
                    if (Map.GetBuildingClass(findBuildingPosition) != BuildingClass.Roads)
                        PathRecord(GetTicVectorMap, goingTo);

                    building.PopulationAddFoundStructure(Map.GetBaseStructure(findBuildingPosition), this);
                }

                if (Map.GetStructureTip(findBuildingPosition) == Structures.Cinder)
                    CreateEmotion(EmotionsCreator.ListEmotions.ploxo);

                GenerateEmotionGardenStatue(findBuildingPosition);

            }

        }
    }

    private void GenerateEmotionGardenStatue(VectorMap vm) {
        if (Map.GetBuildingClass(vm) == BuildingClass.Garden_Statue || Map.GetBuildingClass(vm) == BuildingClass.GrandBuilding) {
            // Gardens and statues count straight away, while grand buildings count only when
            // Complited returns true.
            bool complited = true;
            // for grands
            if (Map.GetBuildingClass(vm) == BuildingClass.GrandBuilding) {
                BuildingGrand grBuild = Map.GetBaseStructure(vm) as BuildingGrand;
                if (grBuild != null)
                    complited = grBuild.Complited();
            }
            if (complited && Map.GetStructureTip(vm) != Structures.Garden1) {
                // A countdown throttles the reaction. At zero there is a one-in-two chance of the
                // xorosho emotion followed by a pause of 10 further checks; otherwise the pause is
                // 3. Any other check just counts down.
                if (emotionPauzeGrandGardenStatue == 0) {
                    if (Random.Range(0, 2) == 1) {
                        CreateEmotion(EmotionsCreator.ListEmotions.xorosho);
                        emotionPauzeGrandGardenStatue = 10;
                    } else
                        emotionPauzeGrandGardenStatue = 3;
                } else
                    emotionPauzeGrandGardenStatue--;
            }
        }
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
            // Junctions with three or more exits raise countHardRoadTurn. A second such junction
            // before the count decays shows the poisk emotion and resets it, and other steps lower
            // it by one.
            if (countRoadTurn >= 3) {
                countHardRoadTurn++;
                if (countHardRoadTurn > 1) {
                    CreateEmotion(EmotionsCreator.ListEmotions.poisk);
                    countHardRoadTurn = 0;
                }
            } else
            if (countHardRoadTurn > 0)
                countHardRoadTurn--;

            int selector = Random.Range(0, countRoadTurn);
            int countSelecterNewMove = 0;
            // The walker prefers exits that no walker of the same building has taken from this
            // cell yet. If all exits have been taken, the cell's record is reset so the choices
            // start over.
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
                    // The chosen new direction is stored at the same index, so the goingTo
                    // assignment below picks it up.
                    listTurns[selector] = listNewTurns[selector];
                } else
                    building.pathCloud.ResetMoveTo(GetTicVectorMap);
            }
            goingTo = listTurns[selector];
            building.pathCloud.Add(GetTicVectorMap, listTurns[selector]);
        }

        if (countRoadTurn == 0) {
            // At a dead end there is an even chance of turning round. The walker is removed if it
            // had no heading, if the cell behind is not a road, or if MoveUnit.FullPopulationInMap
            // returns true.
            if (goingTo != MoveTo.nothing && Random.Range(0, 2) == 1) {
                goingTo = RevertMove(goingTo);
                if (Map.GetBuildingClass(GetTicVectorMap + VectorMap.GetMove(goingTo)) != BuildingClass.Roads)
                    Remove();

                if (MoveUnit.FullPopulationInMap()) {
                    Remove();
                }
            } else
                Remove();
        }

        if (goingTo != MoveTo.nothing) {
            // The path is recorded only when the heading actually changes.
            if (oldGoingTo != goingTo) {
                PathRecord(GetTicVectorMap, goingTo);
                oldGoingTo = goingTo;
            }
            SetGoingTo(goingTo);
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

    private void DestroyBuilding() {
        Remove();
    }

    public override void Remove() {
        // Removing the handler stops the building's eventDestroy from calling DestroyBuilding on a
        // walker that has already gone.
        if (building != null)
            building.eventDestroy -= new EventHandler(DestroyBuilding);
        base.Remove();
    }
}
