using System.IO;
using UnityEngine;

/// <summary>
/// Казармы: добавляют места для солдат в армии
/// </summary>
public class BuildingBarracks : BaseInfrastructure {

    private bool pastLoaded; //загружены ли данные

    protected override void Start() {
        if (!pastLoaded) //Если здание загружается то места прибавятся в методе загрузки
            PanelScreenArmy.CountPlaceInBarack += BalanceCollections.SoldierInBarack;
        base.Start();
    }

    public override void Remove() {
        PanelScreenArmy.CountPlaceInBarack -= BalanceCollections.SoldierInBarack;
        base.Remove();
    }

    public override void LoadData(StreamReader file) {
        base.LoadData(file);
        pastLoaded = true;
        PanelScreenArmy.CountPlaceInBarack += BalanceCollections.SoldierInBarack;
    }
}
