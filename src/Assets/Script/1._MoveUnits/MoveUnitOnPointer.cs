/*
 * Walks a unit through the ordered points of a MovePointer, forward from the first point or, with
 * revertMove, backward from the last. Go places the unit on the start point and aims it at the
 * next one. When a finished cell matches the target point, the index moves by revertGo; past
 * either end the unit calls InEndPoint and removes itself.
 */
using UnityEngine;

public class MoveUnitOnPointer : MoveUnit {

    public MovePointer pointer;

    protected MoveTo goingTo;
    private int step;
    private int revertGo;
    private bool endPoint;

    public bool revertMove;

    /// <summary>
    /// Start does not call base.Start; Go places the unit and makes the first SelectDirection call.
    /// </summary>
    protected override void Start()
    {
        Go();
    }

    protected override void Fineshed()
    {
        if (!endPoint) {
            if (GetTicVectorMap.IsCopy(pointer.GetVectorMap(step)))
            {
                step += revertGo;
                // Forward with Length 4: targets 1, 2, 3, then 4 >= 4 ends. Reverse: targets 2, 1,
                // 0, then -1 ends.
                if (!revertMove && step >= pointer.Length || revertMove && step < 0)
                {
                    endPoint = true;
                    InEndPoint();         
                    Remove();
                }
            }
        }

        // base.Fineshed still snaps the position after Remove, and endPoint keeps SelectDirection
        // from steering again.
        base.Fineshed();
    }

    protected override void SelectDirection()
    {        
        if (!endPoint)
        {
            // The target may be several cells away; the direction is worked out again from the
            // current cell after every finished cell.
            goingTo = GetTicVectorMap.GetMoveTo(pointer.GetVectorMap(step));
            SetGoingTo(goingTo);
        }
    }

    public virtual void Go () {
		if (revertMove) {
			step = pointer.Length - 2;
            revertGo = -1;
			_transform.position = pointer.GetVector3(pointer.Length - 1);
		} else {
			step = 1;
            revertGo = 1;
			_transform.position = pointer.GetVector3(0);
		}

		SelectDirection();
	}

    protected virtual void InEndPoint() { 
    }
}
