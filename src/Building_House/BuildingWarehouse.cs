/*
 * Warehouse that adds BalanceCollections.MaxCapacityWarehouse to the shared ControllerTrading
 * capacity when built or loaded, and subtracts it on removal. Each of these resets the
 * full-warehouse timer. On each TimeCikl it picks a mesh frame from 0 to 3 according to how full
 * the shared storage is.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Склад
/// </summary>
public class BuildingWarehouse : BaseInfrastructure {

    public MeshScrolling meshScrolling; //меш
    private bool calculateCapacity; //Вместительность уже просчитывали?    
    private int frame; //изменение графики   
    private bool pastLoaded; //загружены ли данные 


    protected override void Start() {
        // Capacity is added here only when LoadData has not already added it and set pastLoaded.
        if (!pastLoaded) //Если здание загружается то вместительность прибавится в методе загрузки
            ControllerTrading.WarehouseCapacity += BalanceCollections.MaxCapacityWarehouse;
        //обнулим таймер переполнения
        Statistic.Instance.panelAttention_timeFullWarehouse = 0;        
        base.Start();
    }

    protected override void TimeCikl() {
        base.TimeCikl();
        UpdateTexture();
    }

    private void UpdateTexture() {        
        //Подсчитаем вместительность
        float currentMax = ControllerTrading.WarehouseCapacity;
        float currentFull = ControllerTrading.WarehouseAmountGoods;

        // Example: 45 goods in a capacity of 100 gives 45, which is frame 1; exactly 30 stays
        // frame 0 because the first range excludes it.
        int procent = (int)((currentFull / currentMax) * 100);
        int newFrame = 0;        
        if (procent > 30 && procent < 60)
            newFrame = 1;
        if (procent >= 60 && procent < 90)
            newFrame = 2;
        if (procent >= 90)
            newFrame = 3;
        
        if (newFrame != frame) {
            frame = newFrame;
            meshScrolling.SetCurrentKey = frame;
        }
    }

    public override void Remove() {
        //уменьшим вместительность
        ControllerTrading.WarehouseCapacity -= BalanceCollections.MaxCapacityWarehouse;
        //обнулим таймер переполнения
        Statistic.Instance.panelAttention_timeFullWarehouse = 0;

        // Recomputes the frame against the reduced shared capacity.
        UpdateTexture();

        base.Remove();
    }

    public override void LoadData(StreamReader file) {
        base.LoadData(file);
        pastLoaded = true;
        ControllerTrading.WarehouseCapacity += BalanceCollections.MaxCapacityWarehouse;
    }

}
