/*
 * Holds up to five goods with amounts, and Add calls past five are dropped. Take passes each entry
 * to ControllerTrading. IsPlaceInWarehouse asks whether the summed amount fits: amounts 3 and 4
 * check for space of 7.
 */
using UnityEngine;

  public class TradingPack
  {
    private int count=0;
    private Goods[] goods=new Goods[5];
    private int[] amount=new int[5];

    public TradingPack()
    {

    }

    public void Add(Goods g,int a)
    {
      if(count<5)
      {
        goods[count]=g;
        amount[count]=a;
        count++;
      }
    }

    public void Take()
    {
      for(int i=0;i<count;i++)
      {
        ControllerTrading.IncreaseGoods(goods[i],amount[i]);
      }
    }

    public bool IsPlaceInWarehouse()
    {
      int am=0;
      for(int i=0;i<count;i++)
      {
        am+=amount[i];
      }
      return ControllerTrading.IsPlaceInWarehouse(am);
    }





  }
