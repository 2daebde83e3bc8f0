/*
 * Special-buildings menu whose first two buttons start road placement instead of the standard
 * building placement; the other buttons use the base flow.
 */
using UnityEngine;

public class PanelBuilderSpecialBuildings : PanelBuilder {

	
	protected override void Start() {
		
		
		for (int i=0; i<buildButtons.Length; i++){
			buildButtons[i].BlockButton = !BalanceGame._this.elementPanelSpecialBuildings[i];
		}
		
		
		buildButtons[0].eventPushOnButton += BuildRoad;
		buildButtons[1].eventPushOnButton += BuildRoad;
		
		base.Start();
		
	}
	
	private void BuildRoad(MGUIButton mb) {
		
		priceBut = ((PanelButtonBuilder)mb).prefBuild.GetComponent<BaseStructure>().price;
		
		if ( priceBut.IsPrice() ) {
			
			ControllerInput.Clear();
			
			Structures road = Structures.Road1;
			Structures roadUp = Structures.None;
		
			
			// Button ID 1 adds Road2 as the upgrade type; any other ID places Road1 with no
			// upgrade.
			if ( ((PanelButtonBuilder)mb).ButtonID == 1 ) {
				road = Structures.Road1;
				roadUp = Structures.Road2;
			}
			
			BuilderRoad br = BuilderRoad.UpdateRoad( ((PanelButtonBuilder)mb).prefBuild, road, roadUp );
			
			// The cancel panel keeps the road builder, so closing it aborts the placement.
			PanelBuildCancel.ActivateBuildRoad(br);
			
			CloseDefault(null);
			
		}else {
			
			ControllerTrading.NoGoods();
			
			CloseDefault(null);
			
		}
		
	}
	
}
