/*
 * Edits a level grid in play mode. A click places terrain tiles or road pieces at the grid cell
 * under the cursor, and a right-click removes roads in road mode. S saves the map to "Level" plus
 * nomberLevel plus ".txt", and R or the Road button switches between terrain and road mode. OnGUI
 * sets the chosen terrain type and brush size, plus the onGui flag that Update checks so clicks on
 * the panel are ignored. goEarth and goRoad hold the spawned object for each cell, so repeated
 * placement replaces or skips it.
 */
using UnityEngine;


  public class MapEditor : MonoBehaviour
  {
    public GameObject prefPoint;
    public GameObject prefRoad;

    public Material[] colorForTip;
    public Transform folderForPoints;
    public Transform folderForRoads;
    public string nomberLevel;

    /// <summary>
    /// Selected terrain type; its integer value also indexes selectionStrings and colorForTip.
    /// </summary>
    private EarthTipFor ticTip;
    /// <summary>
    /// Index chosen from selectionSize; SetPoints maps 0, 1, 2 and 3 to square brush sides of 1, 2,
    /// 4 and 10.
    /// </summary>
    private int size;
    /// <summary>
    /// Tile object placed in each cell, or null where there is none; kept in step with the terrain
    /// written through Map.SetEarth.
    /// </summary>
    private GameObject[,] goEarth=new GameObject[Map.SIZE,Map.SIZE];
    private GameObject[,] goRoad=new GameObject[Map.SIZE,Map.SIZE];
    /// <summary>
    /// True while the mouse is over the GUI panel, so clicks on its controls don't also paint the
    /// map.
    /// </summary>
    private bool onGui = false;
    private bool buildRoad = false;

    private string[] selectionStrings = new string[]{
            "None", "Structures", "Forest", "Harbor", "FarmEarth",
            "Ore","Sea"};

    private string[] selectionSize = new string[]{
            "1x", "2x", "4x","10x"};

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            Map._this.SaveEarth("Level" + nomberLevel + ".txt");
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            buildRoad = !buildRoad;
        }

        if (!onGui&&ControllerInput.Pushing)
        {
            if (!buildRoad) SetPoints();
            else SetRoad();
        }

        if (!onGui && ControllerInput.PushRightButton && buildRoad) DelRoad();
    }

    private void SetRoad()
    {
        VectorMap v = new VectorMap(ControllerInput.GetVector3);
        // Spawns a road only on an empty cell, so repeated input over the same cell doesn't stack
        // duplicate roads.
        if (goRoad[v.X, v.Z] == null)
        {
            GameObject go=(GameObject)Instantiate(prefRoad, v.GetVector3, prefRoad.transform.rotation);
            goRoad[v.X, v.Z]=go;
            go.name="RoadCentral1";
            go.transform.parent=folderForRoads;
        }
    }

    private void DelRoad()
    {
        VectorMap v = new VectorMap(ControllerInput.GetVector3);
        if(goRoad[v.X,v.Z]!=null)
        {
            Destroy(goRoad[v.X, v.Z]);
            goRoad[v.X, v.Z] = null;
        }
    }

    private void SetPoints()
    {
        VectorMap v = new VectorMap(ControllerInput.GetVector3);

        // Example: size 2 gives ss 4, painting a 4x4 block from the cursor cell toward +x and +z;
        // Sea always paints one cell.
        int ss = 1;
        if (size == 1) ss = 2;
        if (size == 2) ss = 4;
        if (size == 3) ss = 10;
        if (ticTip == EarthTipFor.Sea) ss = 1;

        for(int x=0;x<ss;x++)
            for (int z = 0; z < ss; z++)
            {
                VectorMap v1 = v + new VectorMap(x, z);
                    // Choosing None acts as an eraser: it destroys the tile, clears its slot and
                    // resets the map data of any cell holding another type.
                    if (ticTip == EarthTipFor.None && Map.GetEarthTip(v1) != ticTip)
                    {
                        Destroy(goEarth[v1.X, v1.Z]);
                        goEarth[v1.X, v1.Z] = null;
                        Map.SetEarth(v1.X, v1.Z, EarthTipFor.None);
                        continue;
                    }


                    // Cells that already have the selected type are left alone; otherwise any old
                    // tile is destroyed before the new one is spawned.
                    if (Map.GetEarthTip(v1) != ticTip)
                    {
                        if (goEarth[v1.X, v1.Z] != null)
                            Destroy(goEarth[v1.X, v1.Z]);

                        GameObject obj = (GameObject)Instantiate(prefPoint, v1.GetVector3, new Quaternion());
                        goEarth[v1.X, v1.Z] = obj;
                        obj.name = "Point" + selectionStrings[(int)ticTip];
                        obj.transform.parent = folderForPoints;
                        EarthForBuilding efb = obj.GetComponent<EarthForBuilding>();
                        efb.notRemove = true;
                        efb.earth = ticTip;
                        efb.renderer.material = colorForTip[(int)ticTip];
                    }
                
            }
    }

    void OnGUI()
    {
        if (!buildRoad)
        {
            ticTip = (EarthTipFor)GUI.SelectionGrid(new Rect(15f, 15f, 200, 100f), (int)ticTip, selectionStrings, 2);
            size = GUI.SelectionGrid(new Rect(230f, 15, 50f, 100f), size, selectionSize, 1);
            if (GUI.Button(new Rect(290f, 15, 50f, 20f), "Road"))
                buildRoad = !buildRoad;

            // This rect covers both selection grids and the Road button.
            if (new Rect(15f, 15, 350f, 110f).Contains(Event.current.mousePosition))
                onGui = true;
            else onGui = false;
        }
        else
        {
            if (GUI.Button(new Rect(290f, 15, 50f, 20f), "Road"))
                buildRoad = !buildRoad;
            // In road mode only the button's rect blocks map input.
            if (new Rect(290f, 15, 50f, 20f).Contains(Event.current.mousePosition))
                onGui = true;
            else onGui = false;
        }
    }
  }
