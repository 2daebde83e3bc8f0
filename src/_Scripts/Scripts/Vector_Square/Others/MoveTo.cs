/// <summary>
/// Смещение объекта
/// </summary>
public enum MoveTo
{
    Stop, Left, Up, Right, Down, number, nothing = Stop
}
