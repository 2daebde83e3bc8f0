/*
 * Fills the central roads with walkers. At start it places one walker for every eight road
 * structures on random road cells. After that it adds one at a random road end every pauseRndA to
 * pauseRndB seconds while the map is not full.
 */
using UnityEngine;

public class GeneratorPopulationOnRoad : MonoBehaviour {
	
	public GameObject prefMenOnCentralRoad;
	public GameObject libCentralRoads;
	public Transform roadA;
	public Transform roadB;
	
	private Vector3 vA;
	private Vector3 vB;
	private float time = 0;
	
	public float pauseRndA = 1f;
	public float pauseRndB = 20f;
	
	void Start () {
		vA = roadA.position;
		vB = roadB.position;
		StartCreateMan();
	}
	

	void Update () {
		if ((time -= Time.deltaTime) <= 0) {
			// time starts at 0, so the first spawn is tried on the first frame. A spawn skipped
			// because the map is full still waits a new pause.
			time = Random.Range(pauseRndA, pauseRndB);

			if (! MoveUnit.FullPopulationInMap()) 
			{
				GameObject g = (GameObject)Instantiate(prefMenOnCentralRoad);
				
				if (Random.Range(0,2) == 0) 
				{
					 g.transform.position = vA;
				} else {
					 g.transform.position = vB;	
				}
			}
		}
	}
	
	private void StartCreateMan () 
	{
		BaseStructure[] l = libCentralRoads.GetComponentsInChildren<BaseStructure>();
		int max = l.Length;
		
		// Integer division: 20 roads give 2 walkers and fewer than 8 give none. Random picks may
		// land on the same cell.
		int countMens = max/8;		
		for (int i=0; i<countMens; i++) {
			GameObject g = (GameObject)Instantiate(prefMenOnCentralRoad);
			g.transform.position = l[Random.Range(0,max)].GetTransform.position;
		}
	}
}
