/*
 * Points a bobbing arrow at a target transform. Each frame the arrow root is placed distentionZ
 * along the camera ray through the target's screen position. The child arrow rises 3 units at 4
 * per second and then eases back down. Passing a null transform to SetArrowIn hides the arrow and
 * stops it.
 */
using UnityEngine;

public class HelpArrow : MonoBehaviour
{
	public float distentionZ;
	public Transform arrowTransform;
	
	private Camera cam;
	private bool activate;
	
	private Transform _transform;
	private Vector3 startY;
	private Vector3 goTo;
	private bool downing;
	
	private Transform pointIn;
	private Vector3 moveV3;
	
	void Awake ()
	{
		useGUILayout = false;
		_transform = transform;
		cam = Camera.main;
	}
	
	void Start ()
	{
		startY = arrowTransform.localPosition;
		// This is the top of the bob, 3 units above the resting local position.
		goTo = startY + new Vector3(0, 3, 0);
	}
	
	void Update ()
	{
		if (activate)
		{
			UpdatePosition();
			
			if (!downing)
			{
				arrowTransform.localPosition += new Vector3(0, 4 * Time.deltaTime, 0);
				if (goTo.y - arrowTransform.localPosition.y <= 0)
				{
					// The arrow switches to the return phase once it reaches or passes the top.
					downing = !downing;
				}
			}else
			{
				arrowTransform.localPosition = Vector3.Lerp(arrowTransform.localPosition, startY, 5 * Time.deltaTime);
				// Easing never quite arrives, so coming within 0.05 of the start counts as
				// arrived.
				if (Vector3.Distance(arrowTransform.localPosition, startY) <= 0.05f)
				{
					downing = !downing;
				}
			}
		}
	}
	
	public void SetArrowIn (Transform tr, float a)
	{
		SetArrowIn(tr, a, new Vector3());
	}
	
	public void SetArrowIn (Transform tr, float a, Vector3 v3)
	{
		pointIn = tr;
		if (tr != null)
		{
			// The angle a turns the arrow about Z, which sets the direction it points.
			_transform.localEulerAngles = new Vector3(0, 0, a);
			moveV3 = v3;
			Show = true;
			activate = true;
			UpdatePosition();
		}else
		{
			Show = false;
			activate = false;
		}
	}
	
	public bool Show
	{
		set
		{
			arrowTransform.renderer.enabled = value;
		}
	}
	
	public void UpdatePosition ()
	{
		// Projecting the offset target to the screen and back through the camera keeps the arrow
		// at a fixed distance from the camera, however far away the target is.
		Ray ray = cam.ScreenPointToRay(cam.WorldToScreenPoint(pointIn.position + moveV3));
		_transform.position = ray.GetPoint(distentionZ);
	}
}
