/*
 * A tutorial step that configures the shared HelpController when activated and waits for one
 * condition to finish. The condition may be a game event it subscribes to, a countdown, a Next
 * push, a qualifying button press, or a value polled each frame. Activate copies the serialized
 * display and input-blocking flags into the controller and subscribes the handler that tipEvent
 * selects. EndHelpElement runs Deactivate to remove that handler, asks the controller for the next
 * element and destroys the step's GameObject. Static fields carry the structure built in a
 * buidSelectBuilding step into later clickInBuildBuilding and eventUpOldBuilding steps, so those
 * steps must come after it.
 */
using System;
using System.Text;
using UnityEngine;

public class HelpElement : MonoBehaviour {

	/// <summary>
	/// Selects which condition ends the step: most values are hooked up in Activate and removed in
	/// Deactivate, while eventWorkFarm, eventIsFlour, firstFire and firstBandits are polled in
	/// Update.
	/// </summary>
	public enum TipEvent {
		None,
		buidSelectBuilding,
		clickInBuildBuilding, //указанное строение в которое надо кликнуть
		eventUpOldBuilding,
		startBuidRoad, //событие построил дорогу
		homePopulationFoundStructure, //избами найдено строение данного типа
		eventWorkFarm,  //событие: цикл работы фермы
		clickInBuildingOfArrow, //указанное строение стрелкой в которое надо кликнуть
		eventIsFlour,  //событие: есть указанное кол-во муки на складе
		firstFire, //событие: первый пожар
		firstBandits, //первый налет бандитов
		takeArmor
	}

	public bool showGUI = false; 
	public Mesh textGUI = null;
	public Material textMat = null;
	public bool showButtonNext = false;
	public bool showWaitingFx = false;
	/// <summary>
	/// Countdown in seconds before the step ends by itself; zero or less never starts it.
	/// </summary>
	public float pause = 0.0f;
	public MGUIButton clickInButton = null;
	public Transform arrowIn = null;
	public bool arrowInSetBuilding = false;
	public bool arrowMoveCameraIn = false;
	/// <summary>
	/// When set, the step ends at the end of Activate, so it only applies its controller settings
	/// and side effects such as the takeArmor grant.
	/// </summary>
	public bool endInActivate = false;
	public bool allBlock = false;
	public bool blockClickOnMap = false;
	public bool blockMouseRClick = false;
	public bool blockClickInBuilding = false;
	public BuildingClass classClickInBuilding;
	public TipEvent tipEvent;
	public bool canselBuildBuilding = false;
	public bool closeAllPanel = false;
	public float arrowAngle;
	public Structures homeFoundPopulation;
	public bool playFx = false;
	/// <summary>
	/// Flour amount the store must hold for an eventIsFlour step to end.
	/// </summary>
	public int amoundForEventFlour = 0;
	public int oldHouseLevel = 0;

	private HelpController helpController = null;
	private bool activate = false; 
	/// <summary>
	/// The active step, set in Activate and cleared in Deactivate, read by the static Events
	/// handler.
	/// </summary>
	private static HelpElement _this = null;
	/// <summary>
	/// Static so the value outlives the step that stored it and reaches the following element.
	/// </summary>
	private static BaseStructure oldBuildBuilding = null;
	private static BaseStructure oldBuildHouse = null;
	private BaseStructure clickOnStructure = null;

	/// <summary>
	/// Nothing runs before Activate or while the game is paused, which also freezes the countdown;
	/// if several conditions hold in one frame, the activate guard in EndHelpElement turns the
	/// later calls into no-ops.
	/// </summary>
	void Update () {
		if ( !activate ) {
			return;
		}
		if ( TimePause.Pause ) {
			return;
		}
		if ( pause > 0.0f ) {
			pause -= Time.deltaTime;
			if ( pause <= 0.0f ) {
				EndHelpElement();
			}
		}
		if ( showButtonNext && ControllerInput.Push) {
			EndHelpElement();
		}
		if ( tipEvent == TipEvent.eventWorkFarm && Statistic.Instance.eventWorkFarm) {
			EndHelpElement();
		}
		if ( tipEvent == TipEvent.eventIsFlour && ControllerTrading.IsGoods(Goods.Flour, amoundForEventFlour) ) {
			EndHelpElement();
		}
		if ( tipEvent == TipEvent.firstFire && Statistic.Instance.countFire > 0) {
			EndHelpElement();
		}
		if ( tipEvent == TipEvent.firstBandits && Statistic.Instance.bandit != null) {
			// The camera is moved onto the bandit before the step ends so the raid is in view.
			ControllerPositionCamera.SetPosition(Statistic.Instance.bandit.GetTicVectorMap);
			EndHelpElement();
		}
	}

	/// <summary>
	/// Mirrors the subscriptions in Activate branch by branch, so tipEvent must not change between
	/// the two calls or a handler stays attached.
	/// </summary>
	public void Deactivate() {
		ControllerInput.Clear();
		_this = null;
		activate = false;
		helpController.SetClickOnlyInButton(null);
		if ( tipEvent == TipEvent.buidSelectBuilding ) {
			BuilderStructure._this.eventBuilding -= BuidSelectBuilding;
		}
		if ( tipEvent == TipEvent.eventUpOldBuilding ) {
			((BuildingHouse)oldBuildHouse).eventUpdateLevel -= EndHelpElement;
		}
		if ( tipEvent == TipEvent.clickInBuildBuilding ) {
			ControllerGameInput._this.eventClickOnStructure -= ClickInBuildBuilding;
		}
		if ( tipEvent == TipEvent.startBuidRoad ) {
			BuilderRoad._this.eventStartBuild -= EndHelpElement;
		}
		if ( tipEvent == TipEvent.homePopulationFoundStructure ) {
			Statistic.Instance.eventPopulationFoundStructure -= HomePopulationFoundStructure;
		}
		if ( tipEvent == TipEvent.clickInBuildingOfArrow ) {
			ControllerGameInput._this.eventClickOnStructure -= ClickInBuildBuilding;
		}
	}

	/// <summary>
	/// The activate guard makes repeated calls harmless; Deactivate runs first so handlers and
	/// _this are cleared before the controller moves on.
	/// </summary>
	public void EndHelpElement() {
		if ( !activate ) {
			return;
		}
		Deactivate();
		helpController.NextElement();
		Destroy(this.gameObject);
	}

	public void Activate(HelpController hc) {
		activate = true;
		_this = this;
		helpController = hc;
		// Display flags go to the controller instance, while allBlock, blockClickOnMap and
		// blockMouseRClick are static on HelpController.
		helpController.Show = showGUI;
		helpController.ShowButNext = showButtonNext;
		helpController.WaitingFx = showWaitingFx;
		helpController.SetTextMesh( textGUI , textMat );
		helpController.SetClickOnlyInButton(clickInButton);
		helpController.arrow.SetArrowIn(arrowIn, arrowAngle);
		HelpController.allBlock = allBlock;
		HelpController.blockClickOnMap = blockClickOnMap;
		HelpController.blockMouseRClick = blockMouseRClick;
		helpController.blockClickInBuilding = blockClickInBuilding;
		helpController.classClickInBuilding = classClickInBuilding;
		if ( closeAllPanel ) {
			MGUIPanel.CloseAllPanel();
		}
		if ( playFx ) {
			helpController.PlayFX();
		}
		if ( tipEvent == TipEvent.buidSelectBuilding ) {
			BuilderStructure._this.eventBuilding += BuidSelectBuilding;
		}
		if ( tipEvent == TipEvent.clickInBuildBuilding ) {
			// Replaces the arrow set above with one over the building stored by an earlier
			// buidSelectBuilding step; oldBuildBuilding must be non-null here.
			helpController.arrow.SetArrowIn(oldBuildBuilding.GetTransform, arrowAngle, new Vector3(2.0f, 0.0f, 2.0f));
			clickOnStructure = oldBuildBuilding;
			ControllerGameInput._this.eventClickOnStructure += ClickInBuildBuilding;
		}
		if ( canselBuildBuilding ) {
			PanelBuildCancel.Close();
		}
		if ( tipEvent == TipEvent.eventUpOldBuilding ) {
			((BuildingHouse)oldBuildHouse).eventUpdateLevel += EndHelpElement;
		}
		if ( tipEvent == TipEvent.startBuidRoad ) {
			BuilderRoad._this.eventStartBuild += EndHelpElement;
		}
		if ( tipEvent == TipEvent.homePopulationFoundStructure ) {
			Statistic.Instance.eventPopulationFoundStructure += HomePopulationFoundStructure;
		}
		if (arrowMoveCameraIn){
			// arrowIn must be assigned when arrowMoveCameraIn is set.
			ControllerPositionCamera.SetPosition(VectorMap.Convert(arrowIn.position));
		}
		if ( tipEvent == TipEvent.clickInBuildingOfArrow ) {
			helpController.arrow.SetArrowIn(arrowIn, arrowAngle, new Vector3(2.0f, 0.0f, 2.0f));
			clickOnStructure = arrowIn.GetComponent<BaseStructure>();
			ControllerGameInput._this.eventClickOnStructure += ClickInBuildBuilding;
		}
		if ( tipEvent == TipEvent.takeArmor ) {
			// Grants 10 weapons and 500 gold each time such a step activates.
			ControllerTrading.IncreaseGoods(Goods.weapon, 10);
			ControllerTrading.IncreaseGoods(Goods.Gold, 500);
		}

		// Kept last so every subscription and grant above is done before the step ends and
		// unsubscribes again.
		if ( endInActivate ) {
			EndHelpElement();
		}
	}

	private void HomePopulationFoundStructure(BaseStructure bs) {
		if ( bs.tipStructure == homeFoundPopulation ) {
			EndHelpElement();
		}
	}
	
	/// <summary>
	/// Clears the stored building on every click, on the target or not; the step ends only when the
	/// clicked structure is the one chosen in Activate.
	/// </summary>
	private void ClickInBuildBuilding(BaseStructure bs) {
		oldBuildBuilding = null;
		if ( bs != null && bs == clickOnStructure ) {
			EndHelpElement();
		}
	}

	/// <summary>
	/// A Home is also kept as oldBuildHouse for a later eventUpOldBuilding step; any building
	/// becomes the click target of a later clickInBuildBuilding step.
	/// </summary>
	private void BuidSelectBuilding(BaseStructure s) {
		if ( s.tipStructure == Structures.Home ) {
			oldBuildHouse = s;
		}
		oldBuildBuilding = s;
		EndHelpElement();
	}

	/// <summary>
	/// Handler for any GUI button: it ends the active step only if that step names a clickInButton,
	/// the game is not paused, the button tag is not "Menu" and tipEvent is None.
	/// </summary>
	public static void Events(MGUIButton button) {
		if ( _this != null && _this.clickInButton != null && !TimePause.Pause && button.myTag != "Menu" && _this.tipEvent == TipEvent.None ) {
			_this.EndHelpElement();
		}
	}

}
