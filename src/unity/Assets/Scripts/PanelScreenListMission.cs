/*
 * Builds the on-screen mission list from the balance arrays: one instantiated mission panel per
 * entry, stacked downward 3.1 units apart. It restacks the list when a mission is removed. Each
 * removed mission's list ID is recorded in a list exposed by GetComlitedMissionID, and emptying
 * the list opens the final panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelScreenListMission : MonoBehaviour {

	public GameObject prefMission;

	private List<PanelScreenMission> listMissions = new List<PanelScreenMission>();
	private const float STEP = 3.1f;
	public static PanelScreenListMission _this;
	
	private List<int> comlitedMissionID = new List<int>();
	
	void Awake() {
		
		_this = this;
		
	}
	
	void OnDestroy() {
		
		_this = null;
		
	}
	
	// Use this for initialization
	void Start () {
		
		Transform thisTransform = transform;
		
		float step = 0;
		
		for (int i = 0; i < BalanceGame._this.missions.Length; i++) {
			
			GameObject varPM = (GameObject) Instantiate(prefMission);
			
			PanelScreenMission varPSM = varPM.GetComponent<PanelScreenMission>();
			
			listMissions.Add(varPSM);
			
			varPSM.Activate(this, BalanceGame._this.missions[i], BalanceGame._this.missionlevelHouse[i], BalanceGame._this.missionAmound[i], BalanceGame._this.missionGoods[i], i);
			
			varPM.transform.parent = thisTransform;
			// Entry i sits at y = -3.1*i, so the third mission is at -6.2.
			varPM.transform.localPosition = new Vector3(0, step, 0);
			varPM.transform.localScale = prefMission.transform.localScale;
			varPM.transform.localRotation = new Quaternion();
			
			step -= STEP;
			
		}
		
	}
	
	
	public void RemoveElement(PanelScreenMission m)	{
		
		// The recorded ID is the mission's index in the balance arrays, not its current position
		// in the list.
		comlitedMissionID.Add(m.GetIDinListMission);
		
		listMissions.Remove(m);
		
		Destroy(m.gameObject);
		
		float step = 0;
		
		for (int i = 0; i < listMissions.Count; i++) {
			
			listMissions[i].transform.localPosition = new Vector3(0, step, 0);
			
			step -= STEP;
		}
		
		if ( listMissions.Count == 0 ) {
			PanelFinal.LoadPanel();
		}
	}
	
	public void RemoveElement(int id) {
		
		
		for (int i = 0; i < listMissions.Count; i++) {
			
			if ( listMissions[i].GetIDinListMission == id ) {
				
				RemoveElement(listMissions[i]);
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Returns the live list, so callers see later completions and can modify it.
	/// </summary>
	public List<int> GetComlitedMissionID {
		get {
			return comlitedMissionID;
		}
	}
	
	
	
	
}
