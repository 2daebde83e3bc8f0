/*
 * Pulses an icon and keeps it on screen over a world point set through SetPosition. Each frame
 * Update grows and then shrinks the scale, and re-projects the point through the main camera,
 * clamped inside the screen edges.
 */
using UnityEngine;

public class FxIcoFire : MonoBehaviour
{
	private Transform _transform;
	private float scale;
	private Vector3 positionIco;
	private Camera _camera;
	
	void Awake ()
	{
		useGUILayout = false;
		_transform = transform;
		_camera = Camera.main;
	}
	
	void Update ()
	{
		// Scale runs from 0 to 2 at 5 per second, so each pulse takes 0.4 s: x and y go from 10 to
		// 11 and back.
		scale += Time.deltaTime * 5;
		if (scale <= 1)
        {
			_transform.localScale = new Vector3(10 + scale, 10 + scale, 10);
		}else
        {
			_transform.localScale = new Vector3(11 - (scale - 1), 11 - (scale - 1), 10);
			if (scale > 2)
            {
				scale = 0;
			}
		}
		PositionPointer();
	}
	
	private void PositionPointer ()
	{
		Vector3 scrPoint = _camera.WorldToScreenPoint(positionIco);
		
		if (scrPoint.x < 10) scrPoint = new Vector3(10, scrPoint.y, scrPoint.z);
		if (scrPoint.y < 25) scrPoint = new Vector3(scrPoint.x, 25, scrPoint.z);
		
		float max = Screen.width - 10;
		if (scrPoint.x > max) scrPoint = new Vector3(max, scrPoint.y, scrPoint.z);
		
		max = Screen.height - 10;
		if (scrPoint.y > max) scrPoint = new Vector3(scrPoint.x, max, scrPoint.z);
		
		_transform.position = _camera.ScreenToWorldPoint(scrPoint);
	}
	
	public void SetPosition (Vector3 v)
	{
		positionIco = v + new Vector3(-1.5f, 6, -1.5f);
	}
}
