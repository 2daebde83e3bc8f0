/// <summary>
/// Строения, которые можно построить
/// </summary>
public enum Structures
{

    /// <summary>
    /// None has value 0. NULL and nothing at the end of the enum are aliases with the same value,
    /// so they compare equal to None.
    /// </summary>
    None,

    /// <summary>
    /// Members take implicit values in declaration order, so inserting a member shifts the value of
    /// every later one.
    /// </summary>
    Road1,

    Home,

    Well,
    Reservoir,
    Market,
    Physician,
    Hospital,
    School,
    Bath,
    Inn,
    Academy,
    Circus,
    Theater,
    Forum,
    SmallKallizii,

    Quarry, IronSpring, Armorer, Warehouse,

    HouseTraders,
    Harbor,
    TaxCollector,
    Barracks,

    mill, Bakery,
    FarmWheat, FarmPork, FarmVegetables,
    FarmFlax, FarmFruit, FarmOlives, FarmGrape,

    Smokehouse, Tailor,

    Clay, Potter,

    Lumberjack, Sawmill,

    Carpenter,

    OliveOil, Winery,

    Decorating, GrandioseBuildings,

    Prefect, GrandArch, GrandSinad,
    GrandAmphitheater, GrandLibrary,
    GrandKallizii,

    Garden1, Garden2, Garden3,

    Statue1, Statue2, Statue3,

    Road2, Road3,

    Cinder,

    NULL = None, nothing = None
}
