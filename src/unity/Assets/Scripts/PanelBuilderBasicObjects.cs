/*
 * Blocks build buttons disabled in the basic-objects balance flags before base Start sorts them.
 */
using UnityEngine;

public class PanelBuilderBasicObjects : PanelBuilder {

	
	protected override void Start() {
		
		for (int i=0; i<buildButtons.Length; i++){
			buildButtons[i].BlockButton = !BalanceGame._this.elementPanelBasicObjects[i];
		}
		
		base.Start();
		
		
		
	}
	
}
