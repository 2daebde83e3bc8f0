/// <summary>
/// Классы строений
/// </summary>
public enum BuildingClass
{
    
    /// <summary>
    /// Отсуствующие классы строений
    /// </summary>
    None,
    Home,
    Infrastructure,
    Factory,
    GrandBuilding,
    Garden_Statue,
    Roads,
    Trading,
    nothing = None

} 

/// <summary>
/// Типы с повторяющимися блоками структур, которые можно быстро построить используя указатель SHIFT
/// </summary>
public enum EarthTipFor
{
    None,
    Structures,
    Forest,
    Harbor,
    FarmEarth,
    Ore,
    Sea
}
