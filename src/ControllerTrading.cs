using UnityEngine;

public class ControllerTrading : MonoBehaviour
{
	/// <summary>
	/// Indexed by casting Goods to int, so every Goods value must be below 22.
	/// </summary>
	private int[] amountGoods = new int[22];
	private bool[] amountGoodsActivate = new bool[22];
	private bool[] stopCreateGoods = new bool[22];
	
	private int population; // количество жителей в городе
	private int warehouseCapacity; // всего мест в складах
	private int warehouseAmountGoods; // занятых мест в складах
	
	private int ticLevel;
	private bool sovetNalog; // совет о администрации налогами.
	
	private bool wasCredit;
	
	public static ControllerTrading _this;
	
	void Awake ()
	{
		_this = this;
	}
	
	void OnDestroy ()
	{
		_this = null;
	}
	
	void Start ()
	{		
		UpdateWarehouseCapacity();
	}
	
	public int[] GetAllAmount
	{
		get { return amountGoods; }
	}
	
	public void AmountZeroForLoad ()
	{
		// Marks the credit as already used, so a loaded game never receives the credit from
		// NoGoods.
		wasCredit = true;
		warehouseAmountGoods = 0;
		
		for (int i = 0; i < amountGoods.Length; i ++)
        {
			amountGoods[i] = 0;
			PanelScreenWarehouse._this.UpdateAmountGoods((Goods)i, 0);
		}
		PanelScreenGold.Gold(0);
	}
	
	public static void NoGoods ()
	{
		// The credit is granted at most once per session and only when cesarCredit is positive.
		// After that, an empty store only shows the warning.
		if (!_this.wasCredit && BalanceGame._this.cesarCredit > 0)
		{
			PanelAttention.LoadPanel(PanelAttention.Attention.Credit);
			IncreaseGoods(Goods.Gold, BalanceGame._this.cesarCredit);
			_this.wasCredit = true;
			return;
		}
		PanelAttention.LoadPanel(PanelAttention.Attention.NoGoods);
	}
	
	public static void StopCreateGoods (Goods goods)
	{
		_this.stopCreateGoods[(int)goods] = true;
	}
	
	public static void ResumeCreateGoods (Goods goods)
	{
		_this.stopCreateGoods[(int)goods] = false;
	}
	
	public static bool IsStopCreateGoods (Goods goods)
	{
		return _this.stopCreateGoods[(int)goods];
	}
	
	// обновление информации об заполненности складов.
	public static void UpdateWarehouseCapacity ()
	{
		if (_this.warehouseCapacity != 0)
		{
			// For example, 30 occupied of 120 places gives 25 percent.
			float procentFull = ((float)_this.warehouseAmountGoods / (float)_this.warehouseCapacity) * 100;
			PanelScreenWarehouse._this.SetWarehouseCapacity(procentFull);
		}else
		{
			// Zero capacity is shown as 100 percent full, which also avoids dividing by zero.
			PanelScreenWarehouse._this.SetWarehouseCapacity(100);
		}
	}
	
	// проверяет есть ли место в складах.
	public static bool IsPlaceInWarehouse(int amountGoods)
	{
		// Filling exactly to capacity is allowed: 90 used plus 10 in a capacity of 100 returns
		// true.
		if (ControllerTrading.WarehouseAmountGoods + amountGoods <= ControllerTrading.WarehouseCapacity)
		{
			return true;
		}
		return false;
	}
	
	// проверяет есть ли указанный товар на складе, если да, то возвратит true.
	public static bool IsGoods(Goods goods)
	{
		 if (_this.amountGoods[(int)goods] > 0)
		 {
			 return true;
		 }
		return false;
	}
	
	// проверяет есть ли указанный товар на складе, если да, то возвратит true.
	public static bool IsGoods(Goods goods, int amount)
	{
		if (_this.amountGoods[(int)goods] >= amount)
		{
			return true;
		}
		return false;
	}
	
	// проверяет есть ли указанный товар на складе, если да, то возвратит true.
	public static bool IsGoods(Goods[] goods, int[] amount)
	{
		// An empty list returns true. The amount array must be at least as long as goods.
		if (goods.Length > 0)
		{
			for (int i = 0; i < goods.Length; i ++)
			{
				if (!IsGoods(goods[i], amount[i]))
				{
					return false;
				}
			}
		}
		return true;
	}
	
	// увеличивает указанный товар на складе.
	public static void IncreaseGoods(Goods goods, int amount)
	{
		// Gold is tracked in the same array but never occupies warehouse places.
		_this.amountGoods[(int)goods] += amount;
		
		// общие действия (все кроме золота).
		if (goods != Goods.Gold)
		{
			_this.amountGoodsActivate[(int)goods] = true;
			_this.warehouseAmountGoods += amount;
			UpdateWarehouseCapacity();
			PanelScreenWarehouse._this.SetAmountGoods(goods, _this.amountGoods[(int)goods]);
		}
		
		// действие для золота.
		if (goods == Goods.Gold)
		{
			PanelScreenGold.Gold(_this.amountGoods[(int)goods]);
		}
	}
	
	// уменьшает указанный товар на складе.
	public static void DecreaseGoods(Goods goods, int amount)
	{
		// Gold spending does not change warehouse occupancy.
		_this.amountGoods[(int)goods] -= amount;
		
		// общие действия (все кроме золота).
		if (goods != Goods.Gold)
		{
			_this.amountGoodsActivate[(int)goods] = true;
			_this.warehouseAmountGoods -= amount;
			UpdateWarehouseCapacity();
			PanelScreenWarehouse._this.SetAmountGoods(goods, _this.amountGoods[(int)goods]);
		}
		
		// действие для золота.
		if (goods == Goods.Gold)
		{
			PanelScreenGold.Gold(_this.amountGoods[(int)goods]);

			if (!_this.sovetNalog)
			{
				// при уменьшении золота пытаемся вывести подсказку для админа на счет налогов..
				// узнаем ид уровня, что бы узнать сколько колючений (ровно 3)
				if (_this.ticLevel == 0) _this.ticLevel = Scenes.GetNomberLevel();
				// The tax hint is shown once per session: from level 3 on, when gold falls to 500
				// or less and the tax panel is not open.
				if (_this.ticLevel >= 3 && 
					_this.amountGoods[(int)goods] <= 500 &&
					!PanelScreenTax.Activate)
				{
					_this.sovetNalog = true;
					PanelAttention.LoadPanel(PanelAttention.Attention.sovetNalog);
				}
			}
		}
	}
	
	// возвращает указанный товар.
	public static int GetAmountGoods(Goods goods)
	{
		return _this.amountGoods[(int)goods];
	}
	
	/// <summary>
	/// количество жителей в горое.
	/// </summary>
	/// <value>
	/// количество жителей в горое
	/// </value>
	public static int Population
	{
		get{ return _this.population; }
		set{ _this.population = value; }
	}
	
	/// <summary>
	/// всего мест в складах.
	/// </summary>
	/// <value>
	/// всего мест в складах
	/// </value>
	public static int WarehouseCapacity
	{
		get{ return _this.warehouseCapacity; }
		set
		{ 
			_this.warehouseCapacity = value;
			// Trimming must run before the refresh so the percentage reflects the removed goods.
			_this.ClearGoodsForWarehouseCapacity();
			UpdateWarehouseCapacity();
		}
	}
	
	// очищает товары которые не вместились в склад, когда модернизирует склад на меньший размер, (сделано для возможности апгрейда склада в гаваном).
	private void ClearGoodsForWarehouseCapacity ()
	{
		if (warehouseCapacity < warehouseAmountGoods) // если товаров на складе больше, чем вмещается в склад, очищаем все лишние товары.
		{
			// For example, capacity 100 with 130 stored removes 30 units, one per iteration.
			int needClean = warehouseAmountGoods - warehouseCapacity; // удаление из склада.
			int countFor = 0;
			int idBuffer = 0;
			for (int i = 0; i < needClean; i ++)
            {
				countFor --;
				if (countFor <= 0)
                {
					// Keeps one randomly chosen slot for 10 to 29 removals, so losses are spread
					// in clumps rather than evenly.
					countFor = Random.Range(10, 30);
					idBuffer = Random.Range(0, _this.amountGoods.Length - 1);
				}
				if (amountGoods[idBuffer] <= 0)
                {
					// If the chosen slot is empty, the nearest stocked slot is searched upward
					// first, then downward.
					for (int n = idBuffer; n < amountGoods.Length - 1; n ++)
                    {
						if (amountGoods[n] > 0)
                        {
							idBuffer = n;
							break;
						}
					}
				}
				if (amountGoods[idBuffer] <= 0)
                {
					for (int n = idBuffer; n >= 0; n --)
                    {
						if (amountGoods[n] > 0)
                        {
							idBuffer = n;
							break;
						}
					}
				}
				amountGoods[idBuffer] --;
				warehouseAmountGoods --;
			}
			for (int i = 0; i < amountGoods.Length - 1; i ++)
            {
				PanelScreenWarehouse._this.UpdateAmountGoods((Goods)i, amountGoods[i]);
			}
		}
		
	}
	
	/// <summary>
	/// занятых мест в складах.
	/// </summary>
	/// <value>
	/// занятых мест в складах
	/// </value>
	public static int WarehouseAmountGoods
	{
		get{ return _this.warehouseAmountGoods; }
	}
	
	/// <summary>
	/// количество золота
	/// </summary>
	/// <param name="gold">устанавливаемое значение</param>
	public static void SetGold(int gold)
	{
		// Sets gold directly, skipping the warehouse counters and the tax hint.
		_this.amountGoods[(int)Goods.Gold] = gold;
		PanelScreenGold.Gold(gold);
	}
}
