/*
 * A large building raised in three paid stages. frameBuilding is saved and loaded as one line
 * after the base data and shown through meshScrolling.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Большое здание, строится в три стадии за товары
/// </summary>
public class BuildingGrand : BaseStructure {

    public Structures tipBuildingGrand; //какое это большое здание
    public int frameBuilding; //стадия строительства 0..3
    public BalancePriceGoods priceFrame1;
    public BalancePriceGoods priceFrame2;
    public BalancePriceGoods priceFrame3;
    public MeshScrolling meshScrolling; //графика стадий

    protected override void Start() {
        base.Start();
        // Start pushes the loaded or inspector stage to the mesh, since LoadData sets only the
        // field.
        SetFrameBuilding = frameBuilding;
    }

    public int SetFrameBuilding {
        set {
            frameBuilding = value;
            meshScrolling.SetCurrentKey = value;
        }
    }

    /// <summary>
    /// Построено ли полностью
    /// </summary>
    public bool Complited() {
        return frameBuilding >= 3;
    }

    protected override void ReturnGoods() {
        base.ReturnGoods();
        // Stage prices are refunded cumulatively: a building at stage 2 gets the frame 1 and frame
        // 2 goods back, on top of the base refund.
        if (frameBuilding >= 1)
            priceFrame1.ReturnGoodsPastDestroy();
        if (frameBuilding >= 2)
            priceFrame2.ReturnGoodsPastDestroy();
        if (frameBuilding >= 3)
            priceFrame3.ReturnGoodsPastDestroy();
    }

    public override void SaveData(StreamWriter file) {
        base.SaveData(file);
        file.WriteLine(frameBuilding);
    }

    public override void LoadData(StreamReader file) {
        base.LoadData(file);
        frameBuilding = int.Parse(file.ReadLine());
    }
}
