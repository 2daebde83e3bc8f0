/*
 * Moves a unit across the map grid one axis-aligned cell at a time and leaves the choice of the
 * next direction to subclasses. Each frame Update advances the position along the current
 * direction. Once the distance covered in this step reaches 0.98, Fineshed rounds the position to
 * whole coordinates and calls SelectDirection, which subclasses override to call SetGoingTo with a
 * new direction. Awake increments and Remove decrements the shared population counter in
 * Statistic. A floating emotion object can be attached, shown for a fixed time and followed by a
 * cooldown.
 */
using System;
using UnityEngine;

public class MoveUnit : MonoBehaviour
{
	private const int MAX_POPULATION_IN_MAP = 1000;
	private const float MAX_TIME_EMOTION = 2.5f;
	/// <summary>
	/// Direction saved by Stop = true and restored by Stop = false; MoveTo.Stop here means nothing
	/// is saved.
	/// </summary>
	private MoveTo oldeMoveTo;
	private bool isEmotion;
	private float timeEmotion;
	private float pauseToNextEmotion;
	private GameObject goEmotion;
	public float speedMove;
	public bool fastOnRoad;
	private MoveTo moveTo;
	private float moved;
	/// <summary>
	/// Distance covered since the last finished cell; Update ends the step at 0.98 and resets this
	/// to zero.
	/// </summary>
	private float movedStep;
	private bool notInFinishPoint;
	
	public static bool FullPopulationInMap () {
		// The test is strictly greater: with 1000 units the map is not full, with 1001 it is.
		if (Statistic.Instance.countPopulation > MAX_POPULATION_IN_MAP) return true;
		return false;
	}
	
	protected float GetMoved {
		get {return moved;}
	}
		
	protected Transform _transform;
	
	public Transform GetTransform {
		get {return _transform;}
	}
	
    protected virtual void Awake () {
		useGUILayout = false;
		_transform = transform;
		Statistic.Instance.countPopulation++;
    }
	
    protected virtual void Start () 
	{
		SelectDirection();
    }

    protected virtual void Update () {
		
		if (isEmotion) {
			// An emotion stays for 2.5 seconds of summed frame time. Removing it starts a
			// 1.25-second pause, and CreateEmotion ignores requests until that pause runs out.
			if ((timeEmotion += Time.deltaTime) > MAX_TIME_EMOTION)
			{
				timeEmotion = 0;
				isEmotion = false;
				if (goEmotion != null) {
					Destroy(goEmotion);
				}
				goEmotion = null;
				pauseToNextEmotion = 1.25f;
			}
		} 
		if (pauseToNextEmotion > 0) 
		{
			pauseToNextEmotion -= Time.deltaTime;
		}		
		
		if (notInFinishPoint) {

            Moving(moveTo, (speedMove*Time.deltaTime));
			
			// The step ends slightly short of a full cell so floating-point drift cannot skip the
			// check, and Fineshed's rounding puts the unit on the cell. Both fields are cleared
			// before Fineshed so that SelectDirection, run inside it, can start the next step
			// through SetGoingTo.
			if (movedStep >= 0.98f) 
			{				
				movedStep = 0;
                notInFinishPoint = false;
				Fineshed();
            }
        }
    }

    protected virtual void Fineshed ()  
	{
		// тут округляем значения позииции юнита чтобы они были кратны 5,10 и тд
		// для того чтобы следующий правильно определял движение
		// (к примеру юнит должен дойти до дома который в позиции 13). 
		// Остановится он может на 12.7 а этого будет недостаточно
	    _transform.position = new Vector3(Mathf.RoundToInt(_transform.position.x), _transform.position.y, 
	                                  Mathf.RoundToInt(_transform.position.z));
		SelectDirection();
	}
	
	protected virtual void SelectDirection () {		
	}

    /// <summary>
    /// A Stop request only clears notInFinishPoint, so Update stops moving the unit while moveTo
    /// keeps its previous direction.
    /// </summary>
    protected void SetGoingTo (MoveTo mt) 
	{
		if (mt != MoveTo.Stop) {
			notInFinishPoint = true;
			moveTo = mt;
		} else {
			notInFinishPoint = false;
		}
	}
	
	private void Moving (MoveTo to, float speed) 
	{
		// Road bonuses depend on the cell the unit is on: with speedMove 1 and a 0.02 s frame, a
		// Road3 cell moves it 0.032 instead of 0.02.
		if (fastOnRoad) 
		{
			if (Map.GetStructureTip(GetTicVectorMap) == Structures.Road2) 
			{
				speed *= 1.3f;
			}
			if (Map.GetStructureTip(GetTicVectorMap) == Structures.Road3) 
			{
				speed *= 1.6f;
			}
		}
		
        if (to == MoveTo.Up) {
            _transform.position += new Vector3(0, 0, speed);
        }

        if (to == MoveTo.Down) {
            _transform.position += new Vector3(0, 0, -speed);
        }

        if (to == MoveTo.Left)
        {
            _transform.position += new Vector3(-speed, 0, 0);
        }

        if (to == MoveTo.Right)
        {
            _transform.position += new Vector3(speed, 0, 0);
        }
		if (to != MoveTo.Stop) {
			// moved is assigned the running step total, not a separate lifetime sum, so GetMoved
			// reports progress within the current cell only.
			moved = movedStep += speed;
		}
    }

    public virtual void Remove()
	{
		Statistic.Instance.countPopulation--;
        Destroy(this.gameObject);
    }

	public VectorMap GetTicVectorMap {
		get {return VectorMap.Convert(_transform.position);}
	}
	
	/// <summary>
	/// Returns the opposite direction; Stop or any other value gives Stop.
	/// </summary>
	protected MoveTo RevertMove (MoveTo mt) {
		if (mt == MoveTo.Down) return MoveTo.Up;		
		if (mt == MoveTo.Up) return MoveTo.Down;
		if (mt == MoveTo.Right) return MoveTo.Left;
		if (mt == MoveTo.Left) return MoveTo.Right;
		return MoveTo.Stop;
	}
	
	public void CreateEmotion (EmotionsCreator.ListEmotions emotion) {
		if (!isEmotion && pauseToNextEmotion <= 0) {
			timeEmotion = 0;
			isEmotion = true;
			// The returned object is parented to the unit, and Update destroys it when the emotion
			// time runs out.
			goEmotion = EmotionsCreator.Create(this, emotion);
		}
	}
	
	/// <summary>
	/// While stopped, Update still calls Moving, but no branch matches MoveTo.Stop, so the unit
	/// freezes mid-cell and movedStep does not grow. Setting true twice keeps the first saved
	/// direction, because the second call finds moveTo already Stop.
	/// </summary>
	public bool Stop {
		set {
			if (value) {
				if (moveTo != MoveTo.Stop ) {
					oldeMoveTo = moveTo;
					moveTo = MoveTo.Stop;
				}
			} else {
				if (oldeMoveTo != MoveTo.Stop ) {		
					moveTo = oldeMoveTo;
					oldeMoveTo = MoveTo.Stop;
				}
			}
		}
	}
}
