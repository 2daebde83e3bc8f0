/*
 * Moves a marker up and down in a loop. It rises at a steady speed until it is sizeUp above its
 * start, then eases back down at twice the rate. It turns around once it is within 0.1 of the
 * start height.
 */
using UnityEngine;
public class Pointer : MonoBehaviour {

	#region Public fields 
	public float sizeUp = 1.3f;
	public float speed = 2;
	#endregion
	
	#region Private fields
	Transform _transform;
	
	Vector3 startY;
	Vector3 goTo;
	bool downing;
	#endregion
	
	#region Awake/Start
	void Awake() {
		useGUILayout = false;
	}
	
	void Start () {
		_transform = transform;
		startY = _transform.position;
		goTo = startY + new Vector3(0,sizeUp,0);
	}
	
	#endregion
	void Update () {
		if(!downing) {
			_transform.position +=  new Vector3(0,speed * Time.deltaTime,0);
			if(_transform.position.y > goTo.y) {
				downing = !downing;
			}
		} else {
			// Lerp only approaches startY and never reaches it, so the turn uses the 0.1 margin
			// instead of equality.
			_transform.position = Vector3.Lerp(_transform.position,
                                               startY, speed * 2 * Time.deltaTime);
			if(_transform.position.y < startY.y + 0.1f) {
				downing = !downing;
			}
		}
	}
}
