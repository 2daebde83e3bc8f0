/*
 * Turns on renderers in listInfo to show the help graphic for a mission kind, and for goods
 * missions for a specific goods type. The slot for each case is fixed in code, and the goods slots
 * are interleaved with the mission slots.
 */
using UnityEngine;

public class HelpElementInfo : MonoBehaviour {

	/// <summary>
	/// Slots 13 and 15 belong to the Food and Solder missions and sit between goods slots. Reaching
	/// slot 23 needs at least 24 entries, or the access throws IndexOutOfRangeException.
	/// </summary>
	public Renderer[] listInfo;

	/// <summary>
	/// This only ever enables renderers, so a second call with another case leaves the earlier one
	/// visible. g is read only when m is Good, and any mission or goods without a branch enables
	/// nothing.
	/// </summary>
	public void Activate(PanelScreenMission.Mission m, Goods g) {
		if ( m == PanelScreenMission.Mission.House ) {
			listInfo[0].enabled = true;
		}
		if ( m == PanelScreenMission.Mission.Food ) {
			listInfo[13].enabled = true;
		}
		if ( m == PanelScreenMission.Mission.Solder ) {
			listInfo[15].enabled = true;
		}
		if ( m == PanelScreenMission.Mission.Good ) {
			if ( g == Goods.Flour ) {
				listInfo[1].enabled = true;
			}
			if ( g == Goods.Bakery ) {
				listInfo[2].enabled = true;
			}
			if ( g == Goods.Bread ) {
				listInfo[3].enabled = true;
			}
			if ( g == Goods.log ) {
				listInfo[4].enabled = true;
			}
			if ( g == Goods.Vegetables ) {
				listInfo[5].enabled = true;
			}
			if ( g == Goods.Fruit ) {
				listInfo[6].enabled = true;
			}
			if ( g == Goods.flax ) {
				listInfo[7].enabled = true;
			}
			if ( g == Goods.Clothing ) {
				listInfo[8].enabled = true;
			}
			if ( g == Goods.olives ) {
				listInfo[9].enabled = true;
			}
			if ( g == Goods.ore ) {
				listInfo[10].enabled = true;
			}
			if ( g == Goods.weapon ) {
				listInfo[11].enabled = true;
			}
			if ( g == Goods.Meat ) {
				listInfo[12].enabled = true;
			}
			if ( g == Goods.Oil ) {
				listInfo[14].enabled = true;
			}
			if ( g == Goods.clay ) {
				listInfo[16].enabled = true;
			}
			if ( g == Goods.Dishes ) {
				listInfo[17].enabled = true;
			}
			if ( g == Goods.Sausage ) {
				listInfo[18].enabled = true;
			}
			if ( g == Goods.Planking ) {
				listInfo[19].enabled = true;
			}
			if ( g == Goods.Furniture ) {
				listInfo[20].enabled = true;
			}
			if ( g == Goods.grapes ) {
				listInfo[21].enabled = true;
			}
			if ( g == Goods.Wine ) {
				listInfo[22].enabled = true;
			}
			if ( g == Goods.Stone ) {
				listInfo[23].enabled = true;
			}
		}
	}

}
