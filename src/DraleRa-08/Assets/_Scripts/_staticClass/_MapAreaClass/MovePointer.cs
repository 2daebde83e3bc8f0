/*
 * Exposes the positions of a set of scene transforms by index, as world vectors or converted to
 * map coordinates.
 */
using UnityEngine;

public class MovePointer : MonoBehaviour {
    public Transform[] points;
    public VectorMap GetVectorMap(int id) {
        return VectorMap.Convert(points[id].position);
    }

    public Vector3 GetVector3(int id) {
        return points[id].position;
    }

    public int Length { get { return points.Length; } }
}
