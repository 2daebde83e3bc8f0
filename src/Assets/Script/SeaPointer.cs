/*
 * A MovePointer reachable through a static instance, with a search for the point nearest to a
 * world position.
 */
using UnityEngine;

// для корабля злодея

public class SeaPointer : MovePointer {

    public static SeaPointer _this;

    void Awake()
    {
        _this = this;
    }

    void OnDestroy()
    {
        _this = null;
    }

    public int SearchClosestPointID(Vector3 startPoint)
    {
        int startSeaPointID = 0;
        // Returns 0 for an empty list or when every point is at least 99999 away; on a tie the
        // lower index wins.
        float shortDiztance = 99999;
        for (int i = 0; i < points.Length; i++)
        {
            float distance = Vector3.Distance(startPoint, points[i].position);
            if (distance < shortDiztance)
            {
                shortDiztance = distance;
                startSeaPointID = i;
            }
        }

        return startSeaPointID;
    }
}
