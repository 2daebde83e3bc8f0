/*
 * Spawns a building's trade caravan as a series of unit objects, then waits for each unit to
 * report back before completing the trade. Create must run first: it registers the caravan in
 * Statistic.Instance.listCaravans, subscribes to the building's eventRemove, and picks the spawn
 * point. Update releases one unit at a time and retries a unit held by a full warehouse. After
 * every unit has finished, the caravan takes the trading pack, clears the building's Trading flag
 * and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Caravan : MonoBehaviour 
{
	public GameObject prefCaravanUnit;	

	/// <summary>
	/// amount counts units still to spawn, while maxCaravan keeps the total so Finishedt can tell
	/// when the last unit is done.
	/// </summary>
	private int amount;
	private int maxCaravan;
	private bool goInCity;
	private float pauseOfGenerate;
	private int finishedU;
	private BaseTrading buildingTrading;
	private TradingPack tradingPack;
	private List<CaravanUnit> listUnits = new List<CaravanUnit>();
	
	private CaravanUnit unitFullWarehouse;
	private float timeFullWarehouse;
	private float pauseToStart;
	private bool tipOutSity;
	private Vector3 starHomePosition;
	
	private void RemoveBuildTrading () 
	{
		buildingTrading.eventRemove -= RemoveBuildTrading;
		
		// Zeroing amount stops Update from spawning more units before Destroy takes effect at the
		// end of the frame.
		amount = 0;
		foreach (CaravanUnit c in listUnits) {
			c.Remove();
		}
		
		Statistic.Instance.listCaravans.Remove(this);
		Destroy(gameObject);
	}
	
	void Update () 
	{
		if (amount > 0) 
		{
			if (pauseToStart <= 0) 
			{
				// pauseOfGenerate starts at zero, so the first unit appears as soon as the start
				// pause ends, and each later one 1.7 s after it. For a=3 that is about t=0, 1.7
				// and 3.4.
				if ((pauseOfGenerate-=Time.deltaTime) <= 0) {
					pauseOfGenerate = 1.7f; 
					amount--;
					
					GameObject g = (GameObject)Instantiate(prefCaravanUnit);
					g.transform.position = starHomePosition;
					CaravanUnit c = g.GetComponent<CaravanUnit>();
					c.Activate(this, goInCity, buildingTrading);
					listUnits.Add(c);
				}
			} else {
				pauseToStart -= Time.deltaTime;
			}
		}
		
		if (unitFullWarehouse != null) 
		{
			// A held unit is retried once 3 s have passed; if it is still blocked, the else branch
			// in Finishedt resets the timer.
			if ((timeFullWarehouse+=Time.deltaTime) >= 3f) 
			{
				Finishedt(unitFullWarehouse, tipOutSity);
			}
		}
	}
	
	public void Create (int a, TradingPack pack, bool setGoInCity, BaseTrading bt) {
		Statistic.Instance.listCaravans.Add(this);
		buildingTrading = bt;
		buildingTrading.eventRemove += RemoveBuildTrading;
		
		tradingPack = pack;
		amount = a;
		maxCaravan = a;
		goInCity = setGoInCity;
		
		if (setGoInCity) 
		{
			pauseToStart = Random.Range(5f,10f);
			starHomePosition = transform.position;
		} else {
			VectorMap[] listMove = ListPointsSize.GetListOutBoxPoints(bt.size);
			List<VectorMap> listStart = new List<VectorMap>();
			for (int i=0; i<listMove.Length; i++) 
			{
				// Only road cells marked notRemove on the building's outer ring qualify, and at
				// least one must exist because the pick below indexes listStart directly.
				if (Map.GetBuildingClass(bt.GetVectorMap+listMove[i]) == BuildingClass.Roads && Map.GetBaseStructure(bt.GetVectorMap+listMove[i]).notRemove)
				listStart.Add(bt.GetVectorMap+listMove[i]);
			}	
			
			starHomePosition = listStart[Random.Range(0,listStart.Count)].GetVector3;		
		}
	}
	
	public void InHouseTraders (CaravanUnit c) {
		Finishedt(c, false);
	}
	
	public void OutCity (CaravanUnit c) {
		Finishedt(c, true);
	}
	
	// торговцы отработаные в городе придут домой и прогонят этот метод
	// или когда торговая точка снесена, методом RemoveBuildTrading
	private void Finishedt (CaravanUnit c, bool outSity) 
	{
		tipOutSity = outSity;
		
		bool finish = true;
		// Only the last unit to return home checks for warehouse space. For maxCaravan=3, that is
		// the one arriving when finishedU is 2; units returning earlier finish regardless.
		if (!outSity && finishedU >= maxCaravan-1 && !tradingPack.IsPlaceInWarehouse()) 
		{
			finish = false;
			PanelAttention.LoadPanel(PanelAttention.Attention.FullWarehouse);
		} 
		
		if (finish) 
		{
			unitFullWarehouse = null;
			listUnits.Remove(c);
			c.Remove();
			finishedU++;
			if (finishedU >= maxCaravan) 
			{
				// Unsubscribing before Destroy keeps a later building removal from calling
				// RemoveBuildTrading on a destroyed caravan.
				buildingTrading.eventRemove -= RemoveBuildTrading;
				tradingPack.Take();
				Sound.Play(SoundBase.tradeEnd);
				if (outSity) 
				{
					Sound.Play(SoundBase.coins);	
				}
				buildingTrading.Trading = false;
				Statistic.Instance.listCaravans.Remove(this);
				
				Destroy(gameObject);
			}
		} else { // если не можем выгрузить товар торговец остановится
			c.Stop = true;
			c.meshScrolling.SetSpeed = 0;
			unitFullWarehouse = c;	
			timeFullWarehouse = 0;
		}		
	}
	
	/// <summary>
	/// Takes only the trading pack; the caravan stays registered and its units remain.
	/// </summary>
	public void FastFinised () {
		tradingPack.Take();			
	}
	
	// если мы в Star Advent и наш враг завтрашний день дошел до нас, тогда пропускаем всех торговцев
	// и делаем вид, что ничего не было, иначе можно увидеть ошибки, так как мы выходим на одну сцену и удаляем
	// торговцев наших, на вражеской сцене. 
	
	public static void AllComlited () 
	{
		foreach (Caravan c in Statistic.Instance.listCaravans) {
			c.FastFinised();
		}
	}
}
