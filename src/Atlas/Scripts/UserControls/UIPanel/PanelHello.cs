/*
 * Enables the intro renderer indexed by the current level number, or destroys itself when that
 * slot is empty. Any push or key press also removes it.
 */
using UnityEngine;

public class PanelHello : MGUIPanel {
	
	public Renderer[] levels;
	
	protected override void Start () {
	
		int id = Scenes.GetNomberLevel();
		
		if (levels[id] != null) {
			levels[id].enabled = true;
		} else {
			End();
		}
	}
	
	protected override void Update () {
		if (ControllerInput.Push || Input.anyKey) End();
	}
	
	private void End() {
		Destroy(this.gameObject);
	}
}
