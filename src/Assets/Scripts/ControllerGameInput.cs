/*
 * Turns map clicks into game actions each frame. A push on a burning building sends it to
 * ClickPrefect and holds off panel opening for one second. Other pushes open the panel for a
 * house, factory, grand building or trading post, within HelpController's limits, then raise
 * eventClickOnStructure. When a destroyer or builder is active, or the input is not a push, the
 * structure under the cursor is only shown and stored for PickingOnStructure. When Profile enables
 * cheats, held keys also add goods or jump to the final panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerGameInput : MonoBehaviour {
	public static ControllerGameInput _this;
	
	/// <summary>
	/// Cleared at the start of every Update, so it only holds the structure picked during the
	/// current frame.
	/// </summary>
	private BaseStructure pickingOnStructure = null;
	private List<int> goodsForCheatcode;
	private BaseBuilding clickPrefectBuilding;
	/// <summary>
	/// Seconds left during which a push on a building won't open its panel after a fire click;
	/// counts down with TimePause.deltaTime.
	/// </summary>
	private float timerPauseOpenPanel;
	private bool cheatcode;
	
	public event EventHandlerBaseStructure eventClickOnStructure;
	
	void Awake() {
		_this = this;
	}
	
	private void OnDestroy() {
		_this = null;
	}
	
	void Start () {
		if( Profile.IsCheatcode() ) {
			goodsForCheatcode = new List<int>();
			cheatcode = true;
			// Collects the indices of the goods enabled in the trade panel, which the cheat picks
			// from at random.
			for( int i = 0; i < BalanceGame._this.goodsInTradePanel.Length; ++i ) {
				if( BalanceGame._this.goodsInTradePanel[i] ) {
					goodsForCheatcode.Add( i );
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		Cheatcode();
	
		pickingOnStructure = null;
		if( ControllerInput.PickOnMap ) {
			VectorMap vm = VectorMap.Convert( ControllerInput.GetVector3 );
			if( ControllerInput.Push && !StructuresDestroyer.Activate && !BuilderRoad.Activate && !BuilderStructure.Active ) {
				bool fireClick = false;
				BaseBuilding buildingPrefect = Map.GetBaseStructure( vm ) as BaseBuilding;
				if( buildingPrefect != null && buildingPrefect.IsFire ) {
					fireClick = true;
					ClickPrefect.ClickOn( buildingPrefect );
					timerPauseOpenPanel = 1f;
					clickPrefectBuilding = buildingPrefect;
				}
				
				// A push on a different building ends the pause at once. A push on the same
				// building, once it no longer burns, stays blocked until the second runs out.
				if( !fireClick && timerPauseOpenPanel > 0f && clickPrefectBuilding != buildingPrefect ) {
					timerPauseOpenPanel = 0f;
				}
				
				if( !fireClick && timerPauseOpenPanel <= 0f ) {
					ClickOnBuild( vm );
				}
			} else {
				BaseStructure s = Map.GetBaseStructure( vm );
				if( s != null ) {
					pickingOnStructure = s;
					s.DescriptionActivate();
				}
			}
		}
		
		if( !TimePause.Pause && Input.GetKeyDown( KeyCode.Escape ) ) {
			PanelMenu.LoadPanel();
		}
		
		if( timerPauseOpenPanel > 0f ) {
			timerPauseOpenPanel -= TimePause.deltaTime;
		}
	}
	
	private void ClickOnBuild( VectorMap vm ) {
		bool eventClick = false;
		
		BuildingClass buildClass = Map.GetBuildingClass( vm );
		// During help, clicks can be blocked on every building or allowed on only one class; any
		// other class becomes None, so no panel opens.
		if( HelpController.GetClickInBuildClass() == BuildingClass.None && HelpController.IsBlockClickInBuilding() ) {
			buildClass = BuildingClass.None;
		}
		
		if( HelpController.GetClickInBuildClass() != BuildingClass.None && HelpController.GetClickInBuildClass() != buildClass ) {
			buildClass = BuildingClass.None;
		}
		
		if( buildClass == BuildingClass.Home ) {
			MGUIPanelLoader.LoadHousePanel( Map.GetTransform( vm ).GetComponent<BuildingHouse>() );
			eventClick = true;
		}
		
		if( buildClass == BuildingClass.Factory ) {
			PanelBuildingFactory.LoadPanel( Map.GetTransform( vm ).GetComponent<BaseFactory>() );
			eventClick = true;
		}
		
		if( buildClass == BuildingClass.GrandBuilding ) {
			PanelBuildingGrand.LoadPanel( Map.GetTransform( vm ).GetComponent<BuildingGrand>() );
			eventClick = true;
		}
		
		if( buildClass == BuildingClass.Trading ) {
			BaseTrading bt = Map.GetBaseStructure( vm ) as BaseTrading;
			if( bt != null ) {
				eventClick = true;
				if( bt.Trading ) {
					PanelListTraders.LoadPanel();
				} else {
					// A HouseTraders post opens the panel in buy mode; any other trading structure
					// opens it in sell mode.
					bool buy = bt.tipStructure == Structures.HouseTraders ? true : false;
					PanelSaleOrBuy.LoadPanel( buy, bt );
				}
			}
		}
		
		// The event is raised only when a panel was actually opened.
		if( eventClick && eventClickOnStructure != null ) {
			eventClickOnStructure( Map.GetBaseStructure( vm )  );
		}
	}
	private void Cheatcode() {
		if( cheatcode ) {
			// GetKey fires every frame the key is held, so holding it adds 10 of a random good per
			// frame.
			if( Input.GetKey( KeyCode.A ) || Input.GetKey( KeyCode.Alpha1 ) ) {
				if( goodsForCheatcode.Count > 0)
				{
					Goods good = (Goods)(goodsForCheatcode[ Random.Range( 0, goodsForCheatcode.Count )]);
					ControllerTrading.IncreaseGoods( good, 10 );
				}
			}
			if( Input.GetKey( KeyCode.N ) || Input.GetKey( KeyCode.Alpha2 ) ) {
				if( Scenes.GetNomberLevel() != 0 ) {
					// Clearing the flag turns off every cheat, so the final panel opens only once;
					// sandbox (level 0) is excluded.
					cheatcode = false; 
					PanelFinal.LoadPanel();
				}
			}
		}
	}
	
	/// <summary>
	/// Returns null unless a structure was picked this frame.
	/// </summary>
	public static BaseStructure PickingOnStructure() {
		return _this.pickingOnStructure;
	}
}
