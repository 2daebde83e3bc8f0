/*
 * Holds a path as parallel arrays of waypoint cells and the direction to walk from each one. It is
 * built from a PathOnDirectionRecord or read from a level file. SaveDataLevel and the StreamReader
 * constructor share one line format: the count, then x, z and the direction number for each
 * waypoint. ExistsRoadForPath walks the map from each waypoint along its direction to check that
 * road cells join it to the next one, and IsStructuresInEndPath also requires a given structure
 * next to the last point.
 */
using UnityEngine;
using System.IO;

// класс PathOnDirection  используется для того чтобы записать путь по вектору направления вручную

public class PathOnDirection {

    /// <summary>
    /// Cap on the number of cells walked from one waypoint toward the next.
    /// </summary>
    private const int MAX_CIKL_FIND = 100;

    private VectorMap[] vectorMap;
    private MoveTo[] moveTo;
    private int length;

    public PathOnDirection(PathOnDirectionRecord rec)
    {
        // The record's lists are copied into new arrays, so later additions to the record do not
        // reach this path.
        vectorMap = new VectorMap[rec.Length];
        moveTo = new MoveTo[rec.Length];
        length = rec.Length;

        for (int i = 0; i < rec.Length; i++)
        {
            vectorMap[i] = rec.GetVectorMap[i];
            moveTo[i] = rec.GetMoveTo[i];
        }
    }

    public PathOnDirection(StreamReader file)
    {


        // A path of two points takes seven lines: 2, then x, z and direction twice. A missing or
        // non-numeric line makes int.Parse throw.
        length = int.Parse(file.ReadLine());
        vectorMap = new VectorMap[length];
        moveTo = new MoveTo[length];

        for (int i = 0; i < length; i++)
        {
            int x = int.Parse(file.ReadLine());
            int z = int.Parse(file.ReadLine());
            vectorMap[i] = new VectorMap(x, z);
            moveTo[i] = (MoveTo)int.Parse(file.ReadLine());
        }
    }

    public void SaveDataLevel(StreamWriter file)
    {
        file.WriteLine(length);

        for (int i = 0; i < length; i++)
        {
            file.WriteLine(vectorMap[i].X);
            file.WriteLine(vectorMap[i].Z);
            file.WriteLine((int)moveTo[i]);
        }
    }

    public MoveTo GetMoveTo(int id)
    {
        return moveTo[id];
    }

    public VectorMap GetVectorMap(int id)
    {
        return vectorMap[id];
    }

    public int Length { get { return length; } }

    // если юниты не могут идти по данному пути тогда false
    public bool ExistsRoadForPath()
    {
        for (int i = 0; i < length; i++)
        {
            int ciklFind = MAX_CIKL_FIND;
            VectorMap v = vectorMap[i];
            MoveTo m = moveTo[i];

            // Example: waypoint (0,0) heading Right with next point (3,0). Cells (0,0), (1,0) and
            // (2,0) must each be road, and the walk stops on reaching (3,0). For the last
            // waypoint, only its own cell is checked before returning true.
            while (ciklFind > 0)
            {
                ciklFind--;
                if (Map.GetBuildingClass(v) == BuildingClass.Roads)
                {
                    v.Move(m);
                }
                else
                {
                    return false;
                }

                if (i + 1 >= length) return true;
                if (v.IsCopy(vectorMap[i + 1]))
                {
                    break;
                }
            }
        }

        // Reached only for an empty path, which is reported as not walkable.
        return false;
    }

    // путь должен начинаться с NPS для того чтобы генератор юнитов запускал юнитов на данный путь
    public bool IsStructuresInEndPath(Structures s)
    {
        if (ExistsRoadForPath())
        {
            // Each offset in GetMoves around the last point is tried, and cells outside the map
            // are skipped.
            foreach (VectorMap v in VectorMap.GetMoves)
            {
                // проверяем последний элемент пути
                VectorMap vm = vectorMap[length - 1] + v;
                if (Map.InRank(vm))
                {
                    if (Map.GetStructureTip(vm) == s) return true;
                }
            }
        }
        return false;
    }
}
