/*
 * Icon button that can blink between a red mesh and its original mesh every PAUSE seconds while it
 * is unblocked and the effect is on.
 */
using UnityEngine;

public class PanelButtonHome : MGUIButton {

	public Mesh  redMesh;
	bool playRedEffect;
	bool stadiaPlayRedEffect;
	const float PAUSE = 0.5f;
	float time = 0;
	MeshFilter meshFilter;
	Mesh oldMesh;
	
	protected override void Awake () {
		base.Awake();
		meshFilter = GetComponent<MeshFilter>();
		oldMesh = meshFilter.mesh;
	}
	
	protected override void Update () {
		base.Update();
		if (!blockButton && playRedEffect) {
			if (time <= 0) {
				
				if (stadiaPlayRedEffect) {
					meshFilter.mesh = redMesh;
				} else {
					meshFilter.mesh = oldMesh;
				}
				
				stadiaPlayRedEffect = !stadiaPlayRedEffect;
				
				time = PAUSE;
			}
			time -= Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Ignored while the button is blocked. Turning the effect on shows red at once for 0.5 s, then
	/// Update switches to the original mesh for 0.5 s, and so on.
	/// </summary>
	public bool SetPlayRedEffect {
		set {
			if (!blockButton) {
				stadiaPlayRedEffect = false;
				time = PAUSE;
				playRedEffect = value;
				if (playRedEffect)  {
					meshFilter.mesh = redMesh;
				} else {
					meshFilter.mesh = oldMesh;
				}
			}
		}
	}
}
