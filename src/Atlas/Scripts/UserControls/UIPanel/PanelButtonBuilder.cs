/*
 * Builder-menu button holding a build prefab, an info element and a build-mode flag; it caches its
 * Transform in Awake for GetTransform.
 */
using UnityEngine;

public class PanelButtonBuilder : MGUIButton {
	
	public bool notStandartProcesBuild;
	public MGUIElement infoPanel;
	public GameObject prefBuild;
	
	private Transform _transform;

	override protected void Awake () {
		_transform = transform;
		base.Awake();
	}
	
	public Transform GetTransform {
		get { return _transform; }
	}
	
}
