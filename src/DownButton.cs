/*
 * Button that remembers its starting local position and eases its position and uniform scale
 * toward targets on each call. Scale is only a stored value that callers change; this class never
 * applies it.
 */
using UnityEngine;

public class DownButton : MGUIButton
{
	private Vector3 startPosition;
	private float scale;
	
	private Transform _transform;
	
	protected override void Awake ()
	{
		base.Awake ();
		_transform = transform;
		startPosition = _transform.localPosition;
	}
	
	public Vector3 GetStartPosition { get { return startPosition; } }	
	public float Scale { get {return scale; } set { scale = value; } } 
	
	// выполняет линейную интерполяцию.
	public void LerpMove (Vector3 to, float time)
	{
		_transform.localPosition = Vector3.Lerp(_transform.localPosition, to, time);
	}
	
	// выполняет линейную интерполяцию.
	public void LerpScale (float to, float time)
	{
		// The single value is applied to all three axes. Because time is the lerp fraction,
		// repeated calls approach the target without ever reaching it exactly.
		_transform.localScale = Vector3.Lerp(_transform.localScale, new Vector3(to, to, to), time);
	}
}
