/*
 * Lets a bar's length be set through its X scale, while Y and Z keep the values they had at Awake.
 */
using UnityEngine;

public class MGUILine : MonoBehaviour {
	
	Transform _transform;
	Vector3 startSize;
	
	void Awake(){
		_transform = transform;
		startSize = new Vector3(0, _transform.localScale.y, _transform.localScale.z);
	}
	
	/// <summary>
	/// Размер полоски по X 
	/// </summary>
	public float Size{
		get{
			return _transform.localScale.x;
		}
		set{
			// Adding startSize, whose X is zero, keeps the original Y and Z; for example, Size=3
			// on a (1,2,4) bar gives (3,2,4).
			_transform.localScale = new Vector3(value, 0,0) + startSize;
		}
	}
	
	/// <summary>
	/// Размер полоски. 
	/// </summary>
	public Vector3 SizeVector3{
		get{
			return _transform.localScale;
		}
		set{
			_transform.localScale = value;
		}
	}
	
	public bool Show{
		set{
			_transform.renderer.enabled = value;
		}
	}
}
