using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Класс - создает пауков и возвращает true если пауку удалось найти путь
/// </summary>
public class SpiderFinderCreator {
    
    private List<VectorMap> oldPoints = new List<VectorMap>(); //Старые точки всех пауков, чтоб не бегала одна рекорд за 100 раз
    private List<SpiderFinder> listSpiderFinder = new List<SpiderFinder>(); //Все пауки

    private int maxSpiders = 30; //кол-во пауков, чтоб небыло вылетов по памяти 
    private BaseBuilding building; //кому относится
    private bool isPath; //путь до структуры найден успешно
    private Structures toStructure; //к какой структуре

    public SpiderFinderCreator(BaseBuilding building, Structures toStructure) {
        this.building = building;
        this.toStructure = toStructure;

        StartGenerate();
    }

    /// <summary>
    /// Был ли найден путь до структуры
    /// </summary>
    /// <returns>TRUE = да, FALSE = нет</returns>
    public bool IsPath() {
        return isPath;
    }

    private void StartGenerate() {
        VectorMap[] v = ListPointsSize.GetListOutBoxPoints(building.size);
        for (int a = 0; a < v.Length; a++) {
            VectorMap vm = building.GetVectorMap + v[a];
            if (Map.GetBuildingClass(vm) == BuildingClass.Roads)
                AddSpider(vm);

            if (IsPath())
                break;
        }
    }

    public void FoundStructure(Structures s) {
        if (s == toStructure)
            isPath = true;
    }

    public void AddSpider(VectorMap vm) {
        if (!oldPoints.Contains(vm)) {
            maxSpiders--;
            if (maxSpiders > 0) { 
                oldPoints.Add(vm);                
                listSpiderFinder.Add(new SpiderFinder(this, vm));
            }
        }
    }

    public void RemoveSpider(SpiderFinder s) {
        listSpiderFinder.Remove(s);
    }

    public void SetOldPoint(VectorMap vm) {
        oldPoints.Add(vm);        
    }

    public bool GetInOldPoint(VectorMap vm) {
        return oldPoints.Contains(vm);
    }
}
