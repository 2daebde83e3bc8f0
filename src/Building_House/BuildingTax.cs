using UnityEngine;

/// <summary>
/// Билдинг налогов, через неопределенное время будет бить жителей за то
/// что они уклоняются от налогов
/// </summary>
public class BuildingTax : BaseInfrastructure {

    private const float TIME_LIMIT_GEN_POPULATION = 20; //Ограничение заселения населения 
    
    public GameObject prefMan; //префаб для жителей
    private float timeToGoPopulation; //время отправления в поселение   
    

    protected override void Update() {
        if (!PanelScreenTax.Activate)
            PanelScreenTax.Activate = true;
        base.Update();
        CiklPopulationGenerate();
    }
    
    private void CiklPopulationGenerate() {        
        if ((timeToGoPopulation -= Time.deltaTime) <= 0) {
            ScanRoadAroundHouse();
            if (IsRoadAroundHouse()) {
                VectorMap rndVm = GetRndRoadAroundHouse();                
                CreateMan(rndVm.GetVector3);                    
            }
            timeToGoPopulation = TIME_LIMIT_GEN_POPULATION;
        }
    }

    private void CreateMan(Vector3 v3) {
        GameObject myMan = (GameObject)Instantiate(prefMan, v3, prefMan.transform.rotation);
        Taxman man = myMan.GetComponent<Taxman>();

        man.SetBuilding(this);       
    }
}
