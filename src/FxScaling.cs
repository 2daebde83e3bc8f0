/*
 * Pulses an object's scale, easing toward toScaling for one second and then back to its starting
 * scale for one second, over and over. If a button is assigned, the renderer hides while that
 * button is blocked.
 */
using UnityEngine;

public class FxScaling : MonoBehaviour
{
	public Vector3 toScaling;
	public MGUIButton button;
	
	private bool tip;
	private float timer;
	
	private Transform _transform;
	private Renderer _renderer;
	private Vector3 startSize;
	
	void Start ()
	{
		_renderer = renderer;
		_transform = transform;
		startSize = _transform.localScale;
	}
	
	void Update ()
	{
		// The phase flips each time a full second has gathered.
		if ((timer += Time.deltaTime) >= 1)
		{
			tip = !tip;
			timer = 0;
		}
		
		if (button != null)
		{
			_renderer.enabled = !button.BlockButton;
		}
		
		if(!tip)
		{
			_transform.localScale = Vector3.Lerp(_transform.localScale, toScaling, Time.deltaTime * 2);
		}else
		{
			_transform.localScale = Vector3.Lerp(_transform.localScale, startSize, Time.deltaTime * 2);
		}
	}
}
