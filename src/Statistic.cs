/*
 * Holds city-wide counters and lists of buildings, caravans and ships in a lazily created
 * singleton, and passes building-upgrade and population events on to subscribers. Instance creates
 * a new GameObject named Statistic on first access if none is set. The lists start empty and are
 * public.
 */
using UnityEngine;
using System.Collections.Generic;

public class Statistic : MonoBehaviour
{
	public event EventHandlerBaseStructure eventUpBuilding;
	public event EventHandlerBaseStructure eventPopulationFoundStructure;
	
	private static Statistic _instance;
	public int countPopulation; // количество жителей.
	public int countFire; // заболевание (пожар).
	public int countBandits; // бандиты.
	public Bandit bandit;
	public float panelAttention_timeFullWarehouse;
	
	public bool eventWorkFarm;
	
	public int generateBandits;
	
	public bool nextScenePlaying;
	public bool oneShowHelpPrefect;
	
	public List<BuildingHouse> listHouse = new List<BuildingHouse>();
	public List<BaseTrading> listTradingBuilding = new List<BaseTrading>();
	public List<BaseGardenStatue> listGardenStatue = new List<BaseGardenStatue>(); // сады и статуи, уже раздавшие баллы.
	public List<BaseStructure> listBaseStructure = new List<BaseStructure>();
	public List<BuildingPrefect> listBuildingPrefect = new List<BuildingPrefect>();
	public List<Caravan> listCaravans = new List<Caravan>();
	public List<Ship> listShips = new List<Ship>();
	
	// свойство для доступа к Statistic.
	public static Statistic Instance
	{
    	get
		{
      		// _instance is only ever set here, so a Statistic already placed in the scene is not
      		// picked up; the first access creates a separate one.
      		if (_instance == null)
			{
        		_instance = new GameObject("Statistic").AddComponent<Statistic>();
			}
      		return _instance;
    	}
  	}
	
	/// <summary>
	/// событие для апгрейда здания.
	/// </summary>
	public void DoEventUpBuilding (BaseStructure bs)
	{
		// Subscribers are checked first because invoking an event with none attached would throw.
		if (eventUpBuilding != null)
		{
			eventUpBuilding(bs);
		}
	}
	
	public void DoEventPopulationFoundStructure (BaseStructure bs)
	{
		if (eventPopulationFoundStructure != null)
		{
			eventPopulationFoundStructure(bs);
		}
	}
}
