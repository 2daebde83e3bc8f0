/*
 * Runs a residential house through its levels: on each balance cycle it consumes goods and checks
 * found structures, road grade and garden points, then picks a status that drives a progress bar.
 * When the bar fills the level rises, and when it drains in Degradation the level falls; either
 * way the city population changes by the difference in residents. Walkers spawned onto nearby
 * roads report reached buildings back through PopulationAddFoundStructure, and the routes stored
 * there feed the structure checks. Passing taxmen collect tax subject to a cooldown, and the level
 * and stored routes are saved and loaded in a fixed order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Основной класс для зданий
/// </summary>
public class BuildingHouse : BaseBuilding
{
    /// <summary>
    /// Status decides the bar direction in StatusUpdateForLine: Population and Update fill it
    /// toward a level up, Degradation drains it toward a level down, and Normal stops it.
    /// </summary>
    public enum Status
    {
        Normal, //Обычное
        Degradation, //Деградация
        Update, //Обновление                
        Population //Заселение
    }

    /// <summary>
    /// One tile setter per graphics block, filled in Start from listMeshBlockTexture; the array
    /// holds four, so Start needs at most four blocks.
    /// </summary>
    private MeshSetTile[] meshSetTile = new MeshSetTile[4];

    /// <summary>
    /// These events carry no arguments and are null-checked before raising; listeners are notified
    /// after the missing lists, the level or the status change.
    /// </summary>
    public event EventHandler eventUpdateRedIcons;
    public event EventHandler eventUpdateLevel;
    public event EventHandler eventUpdateStatus;
    
    public int level;
    /// <summary>
    /// Seconds between walker spawns; doubled once every structure for the next level has a route,
    /// and used as the random range for the first spawn after loading.
    /// </summary>
    private const float TIME_LIMIT_GEN_POPULATION = 10; //Ограничение заселения населения    
    
    public GameObject prefMan; //префаб для жителей
    public GameObject[] listMeshBlockTexture;  //массив мешей с графикой зданий    
        
    private List<Structures> listNoStructures = new List<Structures>(); //Какие структуры не отработаны
    private List<Goods> listNoGoods = new List<Goods>(); //Какие товары не отработаны

    /// <summary>
    /// A new house starts in Population, so Start begins filling the bar and its completion raises
    /// the level; LoadData overrides this to Normal.
    /// </summary>
    private Status status = Status.Population; //текущий статус

    /// <summary>
    /// Bar position from 0 to 1; it moves by deltaTime / lineTimeMax each frame, so a full run
    /// lasts lineTimeMax seconds, e.g. 20 s for a timeForUpdate of 20.
    /// </summary>
    private float lineProgress;
    private float lineTimeMax;
    private bool lineProgressPlaying;
    private bool lineProgressPlayingToBack;

    /// <summary>
    /// Maps each structure a walker has reached to its recorded route; an entry is dropped once its
    /// route no longer ends at that structure, and LoadData restores saved entries.
    /// </summary>
    private Dictionary<Structures, PathOnDirection> pathsToStructures = new Dictionary<Structures, PathOnDirection>();    
    /// <summary>
    /// When true, the next spawn sends one walker for every road neighbour of the chosen road tile
    /// instead of a single walker, so lost routes are searched again.
    /// </summary>
    private bool populationGoToAllRoad = true;

    private float timeToGoPopulation; //время отправления в поселение    
    private int rotateFrame; //канал изменения графики
    private float timeLine; //время циклов
    /// <summary>
    /// True while a taxman may collect; cleared by TaxmanNear and set again by Update after
    /// HouseSecondToRentaTax seconds.
    /// </summary>
    private bool taxComplete = true; //время подсчетов комнуноального обслуживания закончен?    
    /// <summary>
    /// Set in IsStructuresIsGoodsForUpdate when all next-level structures have routes; here it only
    /// slows walker spawning.
    /// </summary>
    private bool isStructuresForUpdate; //отработали ли структуры начиная с 1
    private float taxTimeLine; //время подсчетов комнуноального обслуживания
    private bool isGardenStatuePastTimeLine; //уже обсчитался ли садовый столб
    /// <summary>
    /// Set by LoadData so Start keeps the saved timeLine instead of restarting the cycle.
    /// </summary>
    private bool pastLoadingDataLevel;
    private bool statueAroundHome; //стоит ли садовый столб рядом с домом
    private bool isRoadAroundHome = false; //Есть ли дорога рядом с домом    
    /// <summary>
    /// Sum of points from GetPointOfGardenStatue for gardens and statues added near this house;
    /// IsGardenStatue needs at least 4.
    /// </summary>
    private int gardenStatuePoints; //баллы для достижения садового столба

    protected override void Awake() {
        base.Awake();        
        // Registered here and unregistered in Remove, so the Statistic list holds the houses that
        // have not been removed.
        Statistic.Instance.listHouse.Add(this);
    }

    protected override void Start() {
        base.Start();
        BaseGardenStatue.AddToHouse(this); //сады и статуи, построенные раньше дома

        for (int a = 0; a < listMeshBlockTexture.Length; a++)
            meshSetTile[a] = new MeshSetTile(listMeshBlockTexture[a], 4, 4);

        // Graphics and bar are set up only after the tile setters exist; the status here is
        // Population for a new house or Normal after LoadData.
        SetMeshGraphicsForLevel(level);
        StatusUpdateForLine();

        if (!pastLoadingDataLevel)
            timeLine = BalanceCollections.GetBuildBalance(level).timeLine;
    }

    protected override void Update() {
        base.Update();        

        CiklPopulationGenerate();                    
        LinePlaying();

        // Each time the level's timeLine runs out, one consumption cycle runs; the next interval
        // is read for whatever level the house has at that moment.
        if ((timeLine -= Time.deltaTime) <= 0) {
            timeLine = BalanceCollections.GetBuildBalance(level).timeLine;
            ConsumptionAndTax();            
        }

        if (!taxComplete) {
            if ((taxTimeLine += Time.deltaTime) >= BalanceCollections.HouseSecondToRentaTax) {
                taxTimeLine = 0;
                taxComplete = true;
            }
        }
    }    

    /// <summary>
    /// Called when a taxman passes; pays this level's howMuchTax once and then blocks further
    /// collection until the cooldown in Update ends.
    /// </summary>
    public void TaxmanNear(Taxman man) {
        if (taxComplete) {
            taxComplete = false;
            man.TaxCollected();
            PanelScreenTax.AddTax(BalanceCollections.GetBuildBalance(level).howMuchTax);
        }
    }

    /// <summary>
    /// One balance cycle: both missing lists are rebuilt from scratch, prevent is reset and
    /// re-activated by any unmet requirement, and UpdateNoGoodsNoStructuresList then chooses the
    /// status from the results.
    /// </summary>
    private void ConsumptionAndTax() {              
        listNoGoods.Clear();
        listNoStructures.Clear();
        prevent.Deactivate();                

        //прочитаем необходимые и если их нету то приостановим обновление
        if (ControllerTrading.IsGoods(BalanceCollections.GetBuildBalance(level).goods, BalanceCollections.GetBuildBalance(level).countGoods)) {
                        // Reached only when the whole required set is in stock, so all of it is
                        // consumed together; a partial shortage consumes nothing.
                        if (BalanceCollections.GetBuildBalance(level).goods.Length != 0)
                for (int a = 0; a < BalanceCollections.GetBuildBalance(level).goods.Length; a++)
                    ControllerTrading.DecreaseGoods(BalanceCollections.GetBuildBalance(level).goods[a], BalanceCollections.GetBuildBalance(level).countGoods[a]);
        } else {
            // Shortage branch: each good whose own count is not met goes into listNoGoods for the
            // warning icons.
            prevent.Activate();
            if (BalanceCollections.GetBuildBalance(level).goods.Length != 0)
                for (int a = 0; a < BalanceCollections.GetBuildBalance(level).goods.Length; a++)
                    if (!ControllerTrading.IsGoods(BalanceCollections.GetBuildBalance(level).goods[a], BalanceCollections.GetBuildBalance(level).countGoods[a]))
                        listNoGoods.Add(BalanceCollections.GetBuildBalance(level).goods[a]);
        }

        //если есть нужные структуры, то надо проверить все ли препятствия перед жителями убраны
        foreach (Structures s in BalanceCollections.GetBuildBalance(level).structures) {
            // A route whose end no longer holds the structure is forgotten, and the next spawn
            // floods all neighbouring roads to look for it again.
            if (pathsToStructures.ContainsKey(s) && !pathsToStructures[s].IsStructuresInEndPath(s)) {
                pathsToStructures.Remove(s);
                populationGoToAllRoad = true;
            }
        }

        // Any required structure without a route counts as missing for this cycle.
        foreach (Structures s in BalanceCollections.GetBuildBalance(level).structures) {
            if (!pathsToStructures.ContainsKey(s)) {
                prevent.Activate();
                listNoStructures.Add(s);
            }
        }

        // Snapshot of the garden check, exposed through IsGardenStatuePastTimeLine.
        isGardenStatuePastTimeLine = IsGardenStatue;

        // A levelAroundRoad of NULL means this level has no road-grade requirement.
        if (BalanceCollections.GetBuildBalance(level).levelAroundRoad != Structures.NULL && !IsRoadaroundHome(BalanceCollections.GetBuildBalance(level).levelAroundRoad))            
            prevent.Activate();

        if (BalanceCollections.GetBuildBalance(level).gardenStatue && !isGardenStatuePastTimeLine)
            prevent.Activate();


        UpdateNoGoodsNoStructuresList();                        
    }

    public bool GetIsRoadAroundHome {
        get { return isRoadAroundHome; }
    }

    /// <summary>
    /// Advances or rewinds the bar; reaching either end stops it and applies the level change once.
    /// </summary>
    private void LinePlaying() {
        if (lineProgressPlaying) {
            if (!lineProgressPlayingToBack) {
                lineProgress += Time.deltaTime / lineTimeMax;
                if (lineProgress >= 1) {
                    lineProgress = 1;
                    lineProgressPlaying = false;
                    UpdateLevelAfterLineProgress();
                }
            } else {
                lineProgress -= Time.deltaTime / lineTimeMax;
                if (lineProgress <= 0) {
                    lineProgress = 0;
                    lineProgressPlaying = false;
                    UpdateLevelAfterLineProgress();
                }
            }
        }
    }

    /// <summary>
    /// Applies a finished bar: Population or Update raises the level and Degradation lowers it,
    /// with the population adjusted by the change in howMuchPeople; the lists are then cleared and
    /// the house returns to Normal. Nothing happens if the status is already Normal.
    /// </summary>
    private void UpdateLevelAfterLineProgress() {
        if (status != Status.Normal) {
            if (status == Status.Population || status == Status.Update) {
                // Read before the level changes, so the difference is new minus old, e.g. 12 - 8
                // adds 4 residents on an upgrade, and a degradation gives a negative difference.
                int current = BalanceCollections.GetBuildBalance(level).howMuchPeople;

                level++;                                                
                Statistic.Instance.DoEventUpBuilding(this);                                
                                
                ControllerTrading.Population += BalanceCollections.GetBuildBalance(level).howMuchPeople - current; //увеличим население в связи с прокачкой
                BuildFx();
            }

            if (status == Status.Degradation) {
                int current = BalanceCollections.GetBuildBalance(level).howMuchPeople;

                level--;
                ControllerTrading.Population += BalanceCollections.GetBuildBalance(level).howMuchPeople - current; //уменьшим население 
                BuildFx();
            }

            listNoGoods.Clear();
            listNoStructures.Clear();
            prevent.Deactivate();

            // Status is set before the graphics and events, so listeners see Normal and the new
            // level.
            StatusActivate(Status.Normal);
            SetMeshGraphicsForLevel(level);
            if (eventUpdateRedIcons != null)
                eventUpdateRedIcons();
            if (eventUpdateLevel != null)
                eventUpdateLevel();
        }
    }        
   
    /// <summary>
    /// Spawns walkers every TIME_LIMIT_GEN_POPULATION seconds while level is not 0, and only if the
    /// house touches a road; every walker of one spawn starts on the same random road tile next to
    /// the house.
    /// </summary>
    private void CiklPopulationGenerate() {        
        if (level != 0) {      
            if ((timeToGoPopulation -= Time.deltaTime) <= 0) {
                                
                ScanRoadAroundHouse();                
                if (IsRoadAroundHouse()) {                    
                    VectorMap rndVm = GetRndRoadAroundHouse();
                    if (populationGoToAllRoad) {
                        populationGoToAllRoad = false;                        
                        // One walker per direction in VectorMap.GetMoves that leads from the
                        // chosen tile onto a road, e.g. three at a T junction.
                        foreach (VectorMap vm in VectorMap.GetMoves) {
                            if (Map.GetBuildingClass(rndVm + vm) == BuildingClass.Roads) {
                                CreateMan(rndVm.GetVector3);
                            }
                        }
                    } else {
                        CreateMan(rndVm.GetVector3);
                    }
                }

                timeToGoPopulation = TIME_LIMIT_GEN_POPULATION;
                if (isStructuresForUpdate)
                    timeToGoPopulation = TIME_LIMIT_GEN_POPULATION * 2;
            }            
        }         
    }

    /// <summary>
    /// The walker is bound to this house before PathStartRecord, so the route it records is
    /// reported back here.
    /// </summary>
    private void CreateMan(Vector3 v3) {
        GameObject myMan = (GameObject)Instantiate(prefMan, v3, prefMan.transform.rotation);
        PopulationBuilding population = myMan.GetComponent<PopulationBuilding>();
        
        population.SetBuilding(this);
        population.PathStartRecord();

    }

    /// <summary>
    /// Levels are grouped in blocks of four: only the block for lv stays visible, and its tile is
    /// picked from RotateFrame and lv within the block, e.g. level 6 shows block 1 at offset 2. A
    /// level above 15 leaves every block hidden.
    /// </summary>
    private void SetMeshGraphicsForLevel(int lv) {
        
        for (int a = 0; a < listMeshBlockTexture.Length; a++) 
            listMeshBlockTexture[a].renderer.enabled = false;
        
        if (lv <= 3) {
            listMeshBlockTexture[0].renderer.enabled = true;            
            meshSetTile[0].SetTile(0 + RotateFrame, lv);            
        }
        if (lv >= 4 && lv <= 7) {
            listMeshBlockTexture[1].renderer.enabled = true;            
            meshSetTile[1].SetTile(0 + RotateFrame, lv - 4);            
        }
        if (lv >= 8 && lv <= 11) {
            listMeshBlockTexture[2].renderer.enabled = true;            
            meshSetTile[2].SetTile(0 + RotateFrame, lv - 8);            
        }
        if (lv >= 12 && lv <= 15) {
            listMeshBlockTexture[3].renderer.enabled = true;            
            meshSetTile[3].SetTile(0 + RotateFrame, lv - 12);            
        }
    }

    /// <summary>
    /// Chooses the status from the cycle results: any unmet requirement starts Degradation, a
    /// degrading house whose requirements are all met again returns to Normal, and meeting the next
    /// level's needs switches to Update. The Update check runs last, so it can replace a
    /// Degradation set earlier in the same call and restart the bar from 0.
    /// </summary>
    private void UpdateNoGoodsNoStructuresList() {
        bool stop = false; //начать противоположный процесс?
        bool success = false; //отработал успешно?

        if (listNoStructures.Count > 0 || listNoGoods.Count > 0)
            stop = true;
        if (BalanceCollections.GetBuildBalance(level).levelAroundRoad != Structures.NULL && !IsRoadaroundHome(BalanceCollections.GetBuildBalance(level).levelAroundRoad))
            stop = true;
        if (BalanceCollections.GetBuildBalance(level).gardenStatue && !IsGardenStatue)
            stop = true;
        
        // Only an actual status change restarts the bar, so an ongoing degradation keeps its
        // progress.
        if (stop && this.status != Status.Degradation)
            StatusActivate(Status.Degradation);

        if (status == Status.Degradation) {
            if (listNoStructures.Count == 0 && listNoGoods.Count == 0)                            
                success = true;

            if (success && BalanceCollections.GetBuildBalance(level).levelAroundRoad != Structures.NULL)
                success = IsRoadaroundHome(BalanceCollections.GetBuildBalance(level).levelAroundRoad);

            if (success && BalanceCollections.GetBuildBalance(level).gardenStatue)
                success = IsGardenStatue;
        }

        if (success)            
            StatusActivate(Status.Normal);

        // Skipped while already in Update, so a running upgrade is not reset every cycle.
        if (status != Status.Update && IsStructuresIsGoodsForUpdate())
            StatusActivate(Status.Update);
               

        if (eventUpdateRedIcons != null)
            eventUpdateRedIcons();

    }

    /// <summary>
    /// Checks the road grade on the ring of tiles around the house: Road2 fails on any adjacent
    /// Road1, and Road3 fails on any adjacent road that is not Road3. Non-road tiles are ignored,
    /// so a house with no adjacent road passes. The result is also stored for GetIsRoadAroundHome.
    /// </summary>
    private bool IsRoadaroundHome(Structures s) {
        if (s == Structures.NULL) {
            isRoadAroundHome = false;
            return false;
        }

        foreach(VectorMap vm in ListPointsSize.GetListOutBoxPoints(size)) {
            if (Map.GetBuildingClass(GetVectorMap + vm) == BuildingClass.Roads) {
                Structures st = Map.GetStructureTip(GetVectorMap + vm);
                if (s == Structures.Road2 && st == Structures.Road1) {
                    isRoadAroundHome = false;
                    return false;
                }
                if (s == Structures.Road3 && st != Structures.Road3) {
                    isRoadAroundHome = false;
                    return false;
                }
            }
        }
        isRoadAroundHome = true;
        return true;
    }

    public Structures GetStructureHaveRoad() {
        return BalanceCollections.GetBuildBalance(level).levelAroundRoad;
    }
    
    /// <summary>
    /// Every status change resets the bar through StatusUpdateForLine and raises eventUpdateStatus.
    /// </summary>
    private void StatusActivate(Status s) {
        status = s;
        StatusUpdateForLine();        

        if (eventUpdateStatus != null)
            eventUpdateStatus();
    }

    /// <summary>
    /// Filling starts at 0 and runs over timeForUpdate, draining starts at 1 and runs over
    /// timeForDistroy, both read for the current level; Normal just stops the bar where it is.
    /// </summary>
    private void StatusUpdateForLine() {
        if (status == Status.Population || status == Status.Update) {
            lineProgressPlayingToBack = false;
            lineProgressPlaying = true;
            lineProgress = 0;
            lineTimeMax = BalanceCollections.GetBuildBalance(level).timeForUpdate;
        }
        if (status == Status.Degradation) {
            lineProgressPlayingToBack = true;
            lineProgressPlaying = true;
            lineProgress = 1;
            lineTimeMax = BalanceCollections.GetBuildBalance(level).timeForDistroy;
        }
        if (status == Status.Normal)
            lineProgressPlaying = false;
    }


    /// <summary>
    /// Besides answering, this removes a stored route that no longer ends at the structure.
    /// </summary>
    private bool IsWorkStructureInFoundList(Structures s) {
        if (pathsToStructures.ContainsKey(s)) {
            if (pathsToStructures[s].IsStructuresInEndPath(s))
                return true;
            else
                pathsToStructures.Remove(s);
        }
        return false;
    }

    /// <summary>
    /// хватает ли структур и товаров для обновления?
    /// </summary>
    /// <returns>TRUE = да, FALSE = нет</returns>
    private bool IsStructuresIsGoodsForUpdate() {
        if (level == 15) //Это усадьба - больше нечего обновлять
            return false;
        
        // Reset first so it ends true only when the loop finds every next-level structure; the
        // goods, road and garden checks after it do not affect it.
        isStructuresForUpdate = false;
        foreach (Structures s in BalanceCollections.GetBuildBalance(level + 1).structures) {
            if (!IsWorkStructureInFoundList(s))
                return false;
        }
        isStructuresForUpdate = true;

        if (!ControllerTrading.IsGoods(BalanceCollections.GetBuildBalance(level + 1).goods, BalanceCollections.GetBuildBalance(level + 1).countGoods))
            return false;

        if (BalanceCollections.GetBuildBalance(level + 1).levelAroundRoad != Structures.NULL && !IsRoadaroundHome(BalanceCollections.GetBuildBalance(level + 1).levelAroundRoad))
            return false;

        if (BalanceCollections.GetBuildBalance(level + 1).gardenStatue && !IsGardenStatue)
            return false;

        return true;
    }

    /// <summary>
    /// Picks a random variant from 1 to 4 on first read and keeps it; the setter only replaces a
    /// value that has already been chosen.
    /// </summary>
    private int RotateFrame {
        get {
            if (rotateFrame == 0)
                rotateFrame = Random.Range(1, 5);
            return rotateFrame;
        }
        set {
            if (rotateFrame != 0)
                rotateFrame = value;
        }
    }

    public Status GetStatus {
        get { return status; }
    }
    
    /// <summary>
    /// Called when a walker reaches a building. The first route to a listed infrastructure or grand
    /// building is stored, a grand building counting only once Complited returns true, and existing
    /// routes are kept. A walker that reaches a Home matching this house's position after more than
    /// 20 moved points is removed.
    /// </summary>
    public override void PopulationAddFoundStructure(BaseStructure bs, PopulationBuilding population) {

        Statistic.Instance.DoEventPopulationFoundStructure(bs);
        
        if (bs.buildingClass == BuildingClass.Infrastructure || bs.buildingClass == BuildingClass.GrandBuilding) {
            Structures str = bs.tipStructure;

            if (BalanceCollections.IsStructuresInListForHouse(str)) {
                bool successfuly = true; //большое  с и дополнительное

                if (bs.buildingClass == BuildingClass.GrandBuilding) { //это большое здание
                    BuildingGrand bg = bs as BuildingGrand;
                    if (bg != null) {                        
                        successfuly = bg.Complited();                        
                    }
                }                

                if (successfuly) { //большое и пополнительное успешно завершены
                    if (!pathsToStructures.ContainsKey(str)) { //если в списке отработанных структур нету такой структуры
                        population.CreateEmotion(EmotionsCreator.ListEmotions.vnimanie);
        
                        pathsToStructures[str] = new PathOnDirection(population.GetPathOnDirectionRecord); //отработал                        
                    }
                }                
            }
        }

        if (bs.buildingClass == BuildingClass.Home && bs.tipStructure == Structures.Home) { //проверяем всхождение в дом и за этим домом
            if (bs.GetVectorMap.IsCopy(this.GetVectorMap) && population.CountMovedPoint > 20) { //убивают жителя 
                population.Remove();
            }
        }
    }

    /// <summary>
    /// Увеличивает баллы на столб
    /// </summary>
    /// <param name="bs">здание для добавления</param>
    public void GardenStatueAdd(BaseStructure bs) {        
        gardenStatuePoints += GetPointOfGardenStatue(bs.tipStructure);
    }

    /// <summary>
    /// Уменьшает баллы для столба
    /// </summary>
    /// <param name="bs"></param>
    public void GardenStatueRemove(BaseStructure bs) {
        gardenStatuePoints -= GetPointOfGardenStatue(bs.tipStructure);
    }


    /// <summary>
    /// Points per garden or statue type, e.g. Garden1 plus Statue1 gives 3 and misses the 4 that
    /// IsGardenStatue needs, while Garden3 alone reaches it; any other type gives 0.
    /// </summary>
    private int GetPointOfGardenStatue(Structures s) {        
        if (s == Structures.Garden1)
            return 1;
        if (s == Structures.Garden2)
            return 2;
        if (s == Structures.Garden3)
            return 4;
        if (s == Structures.Statue1)
            return 2;
        if (s == Structures.Statue2)
            return 4;
        if (s == Structures.Statue3)
            return 4;
        return 0;
    }

    private bool IsGardenStatue {
        get {
            if (gardenStatuePoints >= 4)
                return true;
            return false;
        }
    }
    
    public bool IsGardenStatuePastTimeLine {
        get { return isGardenStatuePastTimeLine; }
    }

    public float GetValueLine {
        get { return lineProgress; }
    }     

    public List<Structures> GetListNoStructures {
        get { return listNoStructures; }
    }

    public List<Goods> GetListNoGoods {
        get { return listNoGoods; }
    }

    /// <summary>
    /// Takes back this level's residents before unregistering.
    /// </summary>
    public override void Remove() {
        ControllerTrading.Population -= BalanceCollections.GetBuildBalance(level).howMuchPeople;
        Statistic.Instance.listHouse.Remove(this);
        base.Remove();        
    }

    /// <summary>
    /// Writes the level, then each route as its structure number followed by its own data, then the
    /// -99999 end marker and the remaining cycle time; LoadData reads the same order.
    /// </summary>
    public override void SaveData(StreamWriter file) {
        base.SaveData(file);
                
        file.WriteLine(level);
        
        foreach (Structures key in pathsToStructures.Keys) {
            file.WriteLine((int)key);
            pathsToStructures[key].SaveDataLevel(file);
        }        
        file.WriteLine(-99999); //конец списка
        file.WriteLine(timeLine);        
    }

    /// <summary>
    /// Restores into Normal, treating a saved level 0 as 1, and randomises the first spawn delay
    /// and the tax cooldown.
    /// </summary>
    public override void LoadData(StreamReader file) {
        base.LoadData(file);
        
        level = int.Parse(file.ReadLine());
        if (level == 0)
            level = 1;

        status = Status.Normal;
        timeToGoPopulation = Random.Range(0, TIME_LIMIT_GEN_POPULATION);
        taxTimeLine = Random.Range(0, BalanceCollections.HouseSecondToRentaTax);
        pastLoadingDataLevel = true;

        //список путей пути 
        int limitAntiLoopLoadData = 0; //защита от ошибок
        // Reads structure and route pairs until the -99999 marker, at most 1001 of them; timeLine
        // follows directly after the marker.
        do {
            int key = int.Parse(file.ReadLine());
            if (key == (-99999))
                break;
            Structures s = (Structures)key;
            pathsToStructures[s] = new PathOnDirection(file);
        } while (limitAntiLoopLoadData++ < 1000);
        timeLine = float.Parse(file.ReadLine());
    }
}
