using UnityEngine;

public class PanelAttention : MGUIPanel {

	public enum Attention {

		NoGoods, // Нет ресурсов при отгрузке
		NoRemoveCentralRoad, // Нет удаление главной дороги для строительства
		Credit, // Продовец не торгует без кредита до первого дома
		FullWarehouse, // Заполнен склад
		NoBuildForTrading, // Продовец не торгует без построек
		MaximumBuilding, // Лимит построек
		noPopulationForEndLevel, // Не хватает населения для окончания уровня
		CentralRoad, // Необходимо строительств центральной дороги
		PlaceForStone, // Нужно место для камнерезки
		PlaceForForest, // Нужно место для лесорубки
		PlaceForFarm, // Нужно место для фермы
		PlaceForRiver, // Нужно место для рыболовов
		PlaceForIron, // Нужно место для шахты
		sovetNalog,
		notPrefect
	}

	public Renderer[] attentions;
	
	protected override void Start() {
		
		base.Start();
		
		buttons[0].eventPushOnButton += CloseDefault;
		buttons[1].eventPushOnButton += CloseDefault;
		
		Sound.Play(SoundBase.eventSound);
		
	}
	
	
	private void SetAttention(Attention attention) {
		
		// The enum value indexes the renderer array, so the enum order must match the order of
		// attentions.
		attentions[(int)attention].enabled = true;
		
	}
	
	
	public static void LoadPanel(Attention attention) {
		
		bool load = true;
		
		if ( attention == Attention.FullWarehouse ) {
			
			// Full warehouse warnings are throttled to one per 60 seconds of level time, e.g.
			// shown at 100 s, the next shows only after 160 s.
			if ( Statistic.Instance.panelAttention_timeFullWarehouse - Time.timeSinceLevelLoad < 0 ) {
			
				Statistic.Instance.panelAttention_timeFullWarehouse = Time.timeSinceLevelLoad + 60f;
			
			}else {
				
				load = false;
			}
			
		}
		
		if ( load ) {
		
			GameObject go = (GameObject)Instantiate(MGUIPanelLoader._this.prefPanelAttention);
		
			go.transform.parent = Camera.main.transform;
			// After parenting to the camera, the prefab's local transform is copied so the panel
			// sits where the prefab places it relative to the camera.
			go.transform.localPosition = MGUIPanelLoader._this.prefPanelAttention.transform.localPosition;
			go.transform.localEulerAngles = MGUIPanelLoader._this.prefPanelAttention.transform.localEulerAngles;
			go.transform.localScale = MGUIPanelLoader._this.prefPanelAttention.transform.localScale;
		
			PanelAttention pa = go.GetComponent<PanelAttention>();
		
			pa.SetAttention(attention);
		
		}
		
	}
	

}
