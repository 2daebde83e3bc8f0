/*
 * Shows one mission and tracks its progress. Activate stores the mission type, target amount,
 * house level and goods, and enables the matching icons and numbers. While active, Update checks
 * house missions every 3 seconds and gold, goods and soldier missions every frame. A house mission
 * completes on its own once enough houses reach the level. The others unblock the send button when
 * resources suffice, and ClickSend deducts them and completes. Completion plays a shrink effect
 * that ends by asking the list to remove this panel.
 */
using UnityEngine;

public class PanelScreenMission : MonoBehaviour {

	public PanelIcoGoodsCollect	icoGoods;
	public Renderer[] icoHomes;
	public Renderer[] missions;
		
	public Renderer endMission;
	public Renderer panelAmoundUpdate;
	public Renderer panelBlank;
	
	public MGUIButton buttonSend;
	
	/// <summary>
	/// Order matters: Activate enables missions[(int)m], so the renderer array follows this enum
	/// order.
	/// </summary>
	public enum Mission {
		
		Gold,
		Good,
		Solder,
		House,
		Food,
	}
	
	
	public Mesh[] houseMissions;
	public MeshFilter houseMission;
	
	public MGUINumberCollectionLine numGold;
	public MGUINumberCollectionLine numUpdateTic;
	public MGUINumberCollectionLine numUpdateTo;
	
	public HelpElementInfo info;
	
	private Transform _transform;
	
	private Mission ticMission;
	
	private int ticLevelHouse;
	private int ticAmound;
	private Goods ticGoods;
	
	private bool activate = false;
	
	private bool fxScale = false;
	private float timer;
	
	// Use this for initialization
	void Start () {
		
		_transform = transform;
		
		buttonSend.eventPushOnButton += new EventHandlerMGUIButton(ClickSend);
		
	}
	
	private PanelScreenListMission panelListMission;
	private int idInListMission;
	public int GetIDinListMission {
		get {
			return idInListMission;
		}
	}
	
	/// <summary>
	/// Cooldown before SendActivate may open the question panel; it starts at 5 seconds and is set
	/// to 30 after each opening.
	/// </summary>
	private float timerToNextEventPane = 5f;
	
	
	
	// Update is called once per frame
	void Update () {
		
		if ( activate ) {
		
			// проверка обновлений дома
			if ( (timer += Time.deltaTime) > 3) {
				timer = 0;
				CiklHouse();
				
			}
			
			CiklSolder();
			CiklGoods();
			CiklGold();
		}
		// Runs even when inactive, because Completed clears activate before the shrink effect
		// plays.
		CiklScaleFx();
		
		if ( timerToNextEventPane > 0f ) {
			timerToNextEventPane -= Time.deltaTime;
		}
		
	}
	
	private void CiklSolder() {
		
		if ( ticMission == Mission.Solder ) {
			
			if ( PanelScreenArmy.CountArmy >= ticAmound ) {
				SendActivate();
			}else {
				SendDeactivate();
			}
			
		
		}
		
	}
	
	private void CiklHouse() {
		
		if ( ticMission == Mission.House ) {
			
			int counterHouse = 0;
		
			foreach (BuildingHouse varBH in Statistic.Instance.listHouse) {
			
				if ( varBH.level >= ticLevelHouse ) {
				
					counterHouse ++;
				}
			}
			
			numUpdateTic.SetNumber(counterHouse);
		
			if ( counterHouse >= ticAmound ) {
			
				Completed();
			}
		
		}
		
	}
	
	
	private void CiklGold() {
		
		if ( ticMission == Mission.Gold ) {
			
			if ( ControllerTrading.IsGoods(Goods.Gold, ticAmound) ) {
				SendActivate();
			}else {
				SendDeactivate();
			}
		
		}
		
	}
	
	
	private void CiklGoods() {
		
		if ( ticMission == Mission.Good ) {
			
			if ( ControllerTrading.IsGoods(ticGoods, ticAmound) ) {
				SendActivate();
			}else {
				SendDeactivate();
			}
		
		}
		
	}
	
	
	private void SendActivate() {
		
		// Acts only on the change from blocked to unblocked, so the question panel can't reopen
		// every frame while the condition holds.
		if ( buttonSend.BlockButton ) {
			
			buttonSend.BlockButton = false;
			
			
			if ( timerToNextEventPane <= 0f ) {
			
				// если других сообщений нет
				if ( !HelpController.Activate() ) {
					timerToNextEventPane = 30f;
					PanelQuestionMission.LoadPanel(this);
				}
			}
			
			
		}
		
	}
	
	private void SendDeactivate() {
		
		if ( !buttonSend.BlockButton ) {
			
			buttonSend.BlockButton = true;
			
		}
		
	}
	
	
	
	
	private void CiklScaleFx() {
		
		if ( fxScale ) {
			
			// Shrinks x and y by 20 units per second of TimePause time; from scale 1 it reaches
			// 0.1 in about 0.045 seconds.
			float valScale = TimePause.deltaTime * 20f;
			_transform.localScale -= new Vector3(valScale, valScale, 0);
			
			if ( _transform.localScale.x <= 0.1f ) {
				// RemoveElement destroys this object, which ends the effect.
				panelListMission.RemoveElement(this);
			}
			
		}
		
		
	}
	
	private void PlayFXScale() {
		
		Sound.Play(SoundBase.star);
		
		fxScale = true;
	}
	
	
	
	public void ClickSend(MGUIButton b) {
		
		
		if ( ticMission == Mission.Gold ) {
			ControllerTrading.DecreaseGoods(Goods.Gold, ticAmound);
		}
		
		if ( ticMission == Mission.Good ) {
			ControllerTrading.DecreaseGoods(ticGoods, ticAmound);
		}
		
		
		
		if ( ticMission == Mission.Solder ) {
			PanelScreenArmy.CountArmy -= ticAmound;
		}
		
		
		
		// Blocked again before Completed so the send can't be repeated.
		buttonSend.BlockButton = true;
		
		Completed();
	}
	
	
	
	public void Activate(PanelScreenListMission listMission, Mission m, int leveHouse, int amound, Goods goods, int idListMission) {
		
		activate = true;
		
		panelListMission = listMission;
		
		ticMission = m;
		
		ticLevelHouse = leveHouse;
		ticAmound = amound;
		ticGoods = goods;
		
		idInListMission = idListMission;
		
		missions[(int)m].enabled = true;
		
		if ( m == Mission.Gold ) {
			buttonSend.renderer.enabled = true;
			numGold.SetNumber(amound);
		}
		
		if ( m == Mission.Good ) {
			
			icoGoods.SetGoods(goods);
			buttonSend.renderer.enabled = true;
			numGold.SetNumber(amound);
		
		}
		
		if ( m == Mission.Solder ) {
			
			buttonSend.renderer.enabled = true;
			numGold.SetNumber(amound);
		}
		
		
		
		if ( m == Mission.House ) {
			
			
			
			// House icons start at level 2: level 2 uses icoHomes[0].
			icoHomes[leveHouse-2].enabled = true;
			
			panelAmoundUpdate.enabled = true;
			
			numUpdateTo.SetNumber(amound);
			
			numUpdateTic.SetNumber(0);
			
			houseMission.renderer.enabled = true;
			
			// The house mesh is chosen by the current level number, with level 1 using
			// houseMissions[0].
			houseMission.mesh = houseMissions[Scenes.GetNomberLevel()-1];
			
		}
		
		info.Activate(m, goods);
		
	}
	
	private void Completed() {
		
		if ( ticMission == Mission.House ) {
			icoHomes[ticLevelHouse-2].enabled = false;
		}
		
		icoGoods.Show = false;
		
		
		// Clearing activate stops every progress check in Update.
		activate = false;
		buttonSend.renderer.enabled = false;
		endMission.enabled = true;
		panelBlank.enabled = true;
		
		
		PlayFXScale();
		
	}

}
