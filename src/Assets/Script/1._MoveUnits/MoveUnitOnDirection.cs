/*
 * Drives a unit along a recorded PathOnDirection. StartMoveOnPath stores the path and picks the
 * first direction. Each finished cell advances the step index once the unit stands on the next
 * path point, and the unit is removed when the step reaches the last point. The chosen direction
 * also sets the walk animation key.
 */
using UnityEngine;

public class MoveUnitOnDirection : MoveUnit
{
    public MeshScrolling meshScrolling;

    private PathOnDirection path;
    private MoveTo goingTo;
    private int step;

    protected override void Fineshed()
    {
        // если текущая позиция совпадает со следующей по пути, тогда следуем по пути
        // такой метод позволяет не колебаться юнитам, а двигаться прямо по точкам пути
        if (GetTicVectorMap.IsCopy(path.GetVectorMap(step + 1)))
        {
            // Example: step 0, next point (5,3). Cells before it keep moveTo[0]; when the unit
            // rounds onto (5,3), step becomes 1 and moveTo[1] steers.
            step++;
        }

        // With Length 3, reaching step 2 makes 3 < 3 false, so the unit is removed and the last
        // point's direction is never used.
        if (step + 1 < path.Length)
        {
            base.Fineshed();
        }
        else
        {
            Remove();
        }
    }

    protected override void SelectDirection()
    {
        // Start runs this before any path is set, and it does nothing then; movement begins with
        // StartMoveOnPath.
        if (path != null)
        {
            goingTo = path.GetMoveTo(step);

            if (goingTo != MoveTo.Stop)
            {
                SetGoingTo(goingTo);
                // Animation keys: Down 0, Right 1, Up 2, Left 3.
                if (goingTo == MoveTo.Down) meshScrolling.SetCurrentKey = 0;
                if (goingTo == MoveTo.Up) meshScrolling.SetCurrentKey = 2;
                if (goingTo == MoveTo.Left) meshScrolling.SetCurrentKey = 3;
                if (goingTo == MoveTo.Right) meshScrolling.SetCurrentKey = 1;
            }
        }
    }

    public void StartMoveOnPath (PathOnDirection p, BaseFactory f)
    {
        path = p;
        SelectDirection();
    }
}
