/// <summary>
/// товары
/// </summary>
public enum Goods
{//how much products goods

    /// <summary>
    /// Values are implicit from 0 in this order; reordering changes them.
    /// </summary>
    Wheat, Flour,
    Bread, Vegetables,
    Fruit, Clothing,
    Oil, Meat,
    Dishes, Sausage,
    Furniture, Wine,
    log, flax,
    clay, olives, grapes, ore, 
    weapon,
    Planking, Stone, Gold,
    Bakery
}
