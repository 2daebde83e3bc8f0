/*
 * Prefect building that adds itself to a shared list in Statistic and, while BalanceGame.PrefectON
 * is set, spawns a ManPrefect walker every 20 seconds on a random road tile next to the building.
 * The static radius check walks that shared list, so Remove takes the building out of it before
 * the base removal runs.
 */
using UnityEngine;

/// <summary>
/// Префект - защищает от восстаний
/// </summary>
public class BuildingPrefect : BaseInfrastructure {

    private const float TIME_LIMIT_GEN_POPULATION = 20; //Ограничение заселения населения 

    public GameObject prefMan; //префаб для жителей
    private float timeToGoPopulation; //время отправления в поселение    
    

    protected override void Start() {
        Statistic.Instance.listBuildingPrefect.Add(this);
        base.Start();
    }

    protected override void Update() {
        base.Update();
        if (BalanceGame.PrefectON)
            CiklPopulationGenerate();
    }

    private void CiklPopulationGenerate() {        
        // The timer starts at zero, so the first walker appears on the first enabled frame. The
        // timer is reset even when no road was found, so a building with no road waits another 20
        // seconds before checking again.
        if ((timeToGoPopulation -= Time.deltaTime) <= 0) {
            ScanRoadAroundHouse();
            if (IsRoadAroundHouse()) {
                VectorMap rndVm = GetRndRoadAroundHouse();                
                CreateMan(rndVm.GetVector3);                    
            }
            timeToGoPopulation = TIME_LIMIT_GEN_POPULATION;
        }
    }

    /// <summary>
    /// Проверка на то, чтоб падало в радиус хотябы 1 префекта
    /// </summary>
    /// <param name="v3">гдк падало</param>
    /// <param name="radios">радиус</param>
    /// <returns></returns>
    public static bool IsPrefectInRadios(Vector3 v3, float radios) {
        // Returns on the first prefect within range; an empty list gives false.
        foreach (BuildingPrefect building in Statistic.Instance.listBuildingPrefect) {
            if (Vector3.Distance(building.GetTransform.position, v3) <= radios)
                return true;
        }                
        return false;
    }

    private void CreateMan(Vector3 v3) {
        GameObject myMan = (GameObject)Instantiate(prefMan, v3, prefMan.transform.rotation);
        ManPrefect man = myMan.GetComponent<ManPrefect>();

        man.SetBuilding(this);        
    }

    public override void Remove() {
        Statistic.Instance.listBuildingPrefect.Remove(this);
        base.Remove();
    }   
}
