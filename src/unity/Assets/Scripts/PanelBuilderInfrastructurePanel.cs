/*
 * Blocks build buttons disabled in the infrastructure balance flags before base Start sorts them.
 */
using UnityEngine;

public class PanelBuilderInfrastructurePanel : PanelBuilder {
	
	protected override void Start() {
		
		for (int i=0; i<buildButtons.Length; i++){
			buildButtons[i].BlockButton = !BalanceGame._this.elementPanelInfrastructure[i];
		}
		
		base.Start();
		
	}
	
}
