/// <summary>
/// Инфраструктура
/// </summary>
public class RoadStructure : BaseStructure {
    /// <summary>
    /// Street level of this road piece, kept alongside its BaseStructure data.
    /// </summary>
    public int level; //уровень улицы
}
