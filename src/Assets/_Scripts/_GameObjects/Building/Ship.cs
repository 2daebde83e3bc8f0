/*
 * A trading ship follows the shared SeaPointer waypoint path, turns its 16-frame sprite toward
 * each next waypoint, and settles its TradingPack at the end. Activate creates the ship and sets
 * buildingTrading, pack and modeInCity, all of which Start then uses. Inbound ships (modeInCity)
 * start hidden after a 5 to 10 second delay, enter from a random end of the path, and stop to
 * unload beside their own harbor. Other ships leave from the trading building and finish when they
 * run off either end of the path. Every ship stays in Statistic.listShips until it is removed, and
 * it is also removed when its trading building raises eventRemove.
 */
using UnityEngine;

public class Ship : MonoBehaviour {
    public MeshScrolling meshScrolling;
    private int ticFrame;
    private int toFrame;
    private float pauseTurn;
    private Transform _transform;
    private bool searchPoint;
    private int IDpointer;
    private bool goingTo;
    private SeaPointer seaPath;
    private Vector3 move;

    private bool stop;
    private float dist = 1000;
    private TradingPack pack;
    private BaseTrading buildingTrading;
    private bool modeInCity;
    private float pauseToStart;
    private bool fullWarehouse;
    private VectorMap oldPosition;
    private float razgruzkaTime;
    private bool razgruzka;

    void Start() {
        buildingTrading.eventRemove += new EventHandler(RemoveBuildTrading);
        _transform = transform;
        seaPath = SeaPointer._this;
        int selector;
        if (modeInCity) {
            // An inbound ship starts either at index 0 heading forward to point 1, or at the last
            // point heading backward to the one before it.
            selector = Random.Range(0, 2) == 1 ? 0 : seaPath.points.Length - 1;
            goingTo = selector == 0 ? true : false;
            IDpointer = selector == 0 ? 1 : seaPath.points.Length - 2;
            _transform.position = seaPath.GetVector3(selector);
        } else {
            goingTo = Random.Range(0, 2) == 0 ? false : true;
            _transform.position = buildingTrading.GetVectorMap.GetVector3;
            IDpointer = seaPath.SearchClosestPointID(_transform.position);
        }
        // ticFrame and toFrame start equal, so the ship appears already facing its first target
        // without turning.
        ticFrame = toFrame = GetToFrame(IDpointer);
        meshScrolling.SetCurrentKey = ticFrame;
        ScanMoveVector();
    }

    void Update() {
        if (pauseToStart <= 0) {
            OnPoint();
            if (stop == false) {
                Turning();
                Moving();
            }
            // Unloading waits 3 seconds. If the warehouse has no room, the attention panel is
            // shown once and the check repeats every 3 seconds.
            if (modeInCity && razgruzka) {
                if ((razgruzkaTime -= Time.deltaTime) <= 0) {
                    razgruzka = false;
                    if (pack.IsPlaceInWarehouse()) {
                        Finished();
                    } else {
                        if (!fullWarehouse)
                            PanelAttention.LoadPanel(PanelAttention.Attention.FullWarehouse);
                        razgruzka = true;
                        razgruzkaTime = 3;
                        fullWarehouse = true;
                    }
                }
            }
        } else {
            pauseToStart -= Time.deltaTime;
            if (pauseToStart <= 0)
                meshScrolling.Show = true;
        }
    }

    private void Moving() {
        // move is a unit vector, so ships travel 7 world units per second.
        _transform.position += move * 7 * Time.deltaTime;
        if (modeInCity) {
            VectorMap nowVM = new VectorMap(_transform.position);
            if (oldPosition.IsCopy(nowVM) == false) {
                oldPosition = nowVM;
                // Each time the ship enters a new map cell, it looks along each direction at its
                // own cell and up to two cells further for a harbor. It stops only at the harbor
                // whose position matches its own trading building.
                foreach (VectorMap vm in VectorMap.GetMoves) {
                    VectorMap findHarbor = oldPosition;
                    for (int i = 0; i < 3; i++) {
                        if (Map.GetStructureTip(findHarbor) == Structures.Harbor) {
                            if (buildingTrading.GetVectorMap.IsCopy(Map.GetBaseStructure(findHarbor).GetVectorMap)) {
                                stop = razgruzka = true;
                                razgruzkaTime = 3;
                                break;
                            }


                        } else
                            findHarbor += vm;
                    }
                    if (stop)
                        break;

                }
            }
        }
    }

    private void Finished() {
        Sound.Play(SoundBase.tradeEnd);
        if (!modeInCity)
            Sound.Play(SoundBase.coins);
        pack.Take();
        buildingTrading.Trading = false;
        stop = true;
        Remove();
    }

    private void Remove() {
        Statistic.Instance.listShips.Remove(this);
        buildingTrading.eventRemove -= new EventHandler(RemoveBuildTrading);
        Destroy(gameObject);
    }

    private void RemoveBuildTrading() {
        Remove();
    }

    private void OnPoint() {
        // A waypoint counts as passed once the distance stops shrinking and starts to grow again.
        // dist is then reset to 1000 for the next waypoint.
        float d = Vector3.Distance(_transform.position, seaPath.GetVector3(IDpointer));
        if (d < dist)
            dist = d;
        if (d > dist) {
            dist = 1000;
            if (goingTo) {
                IDpointer++;
            } else
                IDpointer--;

            // Running past either end of the path ends the voyage.
            if (IDpointer >= seaPath.Length || IDpointer < 0) {
                Finished();
            } else {
                toFrame = GetToFrame(IDpointer);
                ScanMoveVector();
            }
        }
    }

    private void Turning() {
        if (ticFrame != toFrame) {

            if ((pauseTurn -= Time.deltaTime) <= 0) {
                int toRight = 0, toLeft = 0;
                int clc = ticFrame;
                // Counts the steps needed each way round the 16 frames to reach toFrame, then
                // moves one frame in the shorter direction every 0.1 seconds. Going from 14 to 1
                // takes 13 steps down or 3 steps up, so 14 becomes 15.
                while (clc != toFrame) {
                    clc--;
                    if (clc < 0)
                        clc = 15;
                    toLeft++;
                }
                clc = ticFrame;
                while (clc != toFrame) {
                    clc++;
                    if (clc > 15)
                        clc = 0;
                    toRight++;
                }
                if (toLeft > toRight) {
                    ticFrame++;
                } else {
                    ticFrame--;
                }

                if (ticFrame > 15)
                    ticFrame = 0;
                if (ticFrame < 0)
                    ticFrame = 15;

                meshScrolling.SetCurrentKey = ticFrame;
                pauseTurn = 0.1f;
            }
        }
    }

    private void ScanMoveVector() {
        // The ray points away from the waypoint and GetPoint(1) lies one unit along it, so
        // subtracting that point from the position gives a unit vector toward the waypoint.
        Ray r = new Ray(_transform.position, _transform.position - seaPath.GetVector3(IDpointer));
        move = _transform.position - r.GetPoint(1);
    }

    private int GetToFrame(int id) {
        Vector3 endPath = SeaPointer._this.GetVector3(id);
        // The angle of the vector from the waypoint to the ship, roughly -pi to pi, is mapped to
        // 0..1, then to a key from 0 to 15, which is mirrored round 7 and wrapped. For a waypoint
        // straight ahead in +z, the angle is pi, t is clamped to 1, the key is 15, and the frame
        // is 16 + (7 - 15) = 8.
        float angle = Mathf.Atan2(_transform.position.x - endPath.x, _transform.position.z - endPath.z);
        float agl_tek = (angle + 3.1f) / 6.2f;
        int key = Mathf.RoundToInt(Mathf.Lerp(0, 15, agl_tek));
        int angl = 7 - key;
        if (angl < 0)
            angl = 16 + angl;
        return angl;
    }

    // static
    public static void Activate(GameObject prefShip, bool setGoInCity, BaseTrading bt, TradingPack pack) {
        GameObject go = (GameObject)Instantiate(prefShip);
        Ship s = go.GetComponent<Ship>();
        s.buildingTrading = bt;
        s.pack = pack;
        s.modeInCity = setGoInCity;
        Statistic.Instance.listShips.Add(s);
        if (setGoInCity) {
            s.meshScrolling.Show = false;
            s.pauseToStart = Random.Range(5f, 10f);
        }
    }

    /// <summary>
    /// Settles the pack only; the ship itself is not removed.
    /// </summary>
    public void FastFinised() {
        pack.Take();
    }

    /// <summary>
    /// Settles the packs of every ship in Statistic.listShips at once.
    /// </summary>
    public static void AllComlited() {
        foreach (Ship sp in Statistic.Instance.listShips) {
            sp.FastFinised();
        }
    }


}
