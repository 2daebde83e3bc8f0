/// <summary>
/// Паук который лазает по дорогам и ищет структуры. У него ограничение в 50 итераций.
/// </summary>
public class SpiderFinder {

    private MoveTo moveTo; //куда двигаемся
    private VectorMap position; //позиция паука на карте
    private SpiderFinderCreator creator; //создатель паука
    private SpiderFinderCreator spiderFinderCreator;
    private PathOnDirectionRecord path; //путь паука


    public SpiderFinder(SpiderFinderCreator creator, VectorMap vm) {
        this.creator = creator;
        this.position = vm;

        Moving();
    }

    private void Moving() {
        int counter = 50;
        do {
            counter--;
            bool success = Move(); //Если тупик то выходим из цикла            
            if (!success)
                counter = 0;
        } while (counter > 0);

        creator.RemoveSpider(this);
    }

    private bool Move() {
        
        bool successMove = false; //первый проход
        VectorMap posCurrent = position;
        
        foreach (VectorMap vm in VectorMap.GetMoves) {
            VectorMap vmNew = posCurrent + vm;

            if (Map.GetBuildingClass(vmNew) == BuildingClass.Roads && !creator.GetInOldPoint(vmNew)) { //новая позиция - дорога и эта точка не просчитывалась ранее              
                if (!successMove) {
                    position = vmNew;
                    successMove = true;
                    creator.SetOldPoint(position);                    
                } else {
                    creator.AddSpider(vmNew);
                }
            }
            creator.FoundStructure(Map.GetStructureTip(vmNew));
            if (creator.IsPath()) { //путь найден - дальше не идем
                successMove = false;
                break;
            }
        }

        return successMove;
    }    
}
