/// <summary>
/// Trading building that adds nothing of its own to BaseTrading.
/// </summary>
public class BuildingHouseTraders : BaseTrading {
	
}
