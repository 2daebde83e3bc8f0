/// <summary>
/// Смещение объекта
/// </summary>
public enum MoveTo
{
    Stop, Up, Down, Left, Right
}
