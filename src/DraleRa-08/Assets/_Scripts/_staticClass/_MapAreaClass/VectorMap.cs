/*
 * Represents an integer map cell (X, Z), rounding a world position to the nearest cell and turning
 * a cell back into a point at y = 0. Neighbour offsets come from GetMove and are cached in moves;
 * GetMoveTo picks the direction toward another cell by the larger difference, and Move shifts a
 * cell in place. Equality compares both coordinates, and the hash combines them through Map.SIZE.
 */
using UnityEngine;

/// <summary>
/// Клетка карты (целые X и Z)
/// </summary>
public struct VectorMap {
    /// <summary>
    /// Built once, in the order Left, Up, Right, Down; GetMoves hands out this same array, so a
    /// caller that writes into it changes it for every later caller.
    /// </summary>
    private static readonly VectorMap[] moves = new VectorMap[] {
        GetMove(MoveTo.Left), GetMove(MoveTo.Up), GetMove(MoveTo.Right), GetMove(MoveTo.Down)
    };

    private int x;
    private int z;

    public VectorMap(int x, int z) {
        this.x = x;
        this.z = z;
    }

    public VectorMap(Vector3 v) {
        // Each coordinate is rounded on its own, e.g. (2.6, 5, -1.4) gives the cell (3, -1); y is
        // dropped.
        x = Mathf.RoundToInt(v.x);
        z = Mathf.RoundToInt(v.z);
    }

    public int X { get { return x; } }

    public int Z { get { return z; } }

    public Vector3 GetVector3 { get { return new Vector3(x, 0f, z); } }

    /// <summary>
    /// Клетка, в которой лежит позиция
    /// </summary>
    public static VectorMap Convert(Vector3 v) {
        return new VectorMap(v);
    }

    /// <summary>
    /// Смещение к соседней клетке (как в MoveUnit.Moving)
    /// </summary>
    public static VectorMap GetMove(MoveTo m) {
        if (m == MoveTo.Up)
            return new VectorMap(0, 1);
        if (m == MoveTo.Down)
            return new VectorMap(0, -1);
        if (m == MoveTo.Left)
            return new VectorMap(-1, 0);
        if (m == MoveTo.Right)
            return new VectorMap(1, 0);
        // Any other MoveTo value, such as Stop, gives a zero offset.
        return new VectorMap(0, 0);
    }

    /// <summary>
    /// Смещения к четырём соседям
    /// </summary>
    public static VectorMap[] GetMoves { get { return moves; } }

    /// <summary>
    /// Направление от этой клетки к next (по большей разнице)
    /// </summary>
    public MoveTo GetMoveTo(VectorMap next) {
        int dx = next.x - x;
        int dz = next.z - z;
        if (dx == 0 && dz == 0)
            return MoveTo.Stop;
        // A tie goes to the x axis: from (0, 0) to (2, -2), |dx| = |dz| = 2, so the result is
        // Right.
        if (Mathf.Abs(dx) >= Mathf.Abs(dz))
            return dx > 0 ? MoveTo.Right : MoveTo.Left;
        return dz > 0 ? MoveTo.Up : MoveTo.Down;
    }

    public bool IsCopy(VectorMap vm) {
        return x == vm.x && z == vm.z;
    }

    public void Move(MoveTo m) {
        // Assigns to this, so it only changes a cell held in a variable; called on a readonly
        // field or a property result, it changes a temporary copy.
        this = this + GetMove(m);
    }

    public static VectorMap operator +(VectorMap a, VectorMap b) {
        return new VectorMap(a.x + b.x, a.z + b.z);
    }

    public override bool Equals(object obj) {
        return obj is VectorMap && IsCopy((VectorMap)obj);
    }

    public override int GetHashCode() {
        // Equal cells always give equal hashes; different cells can collide (e.g. x + 1 with z -
        // Map.SIZE), which Equals still tells apart.
        return x * Map.SIZE + z;
    }
}
