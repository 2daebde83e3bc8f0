/// <summary>
///Базовые звуки, которые нужно переделать в строенные
/// </summary>
public enum SoundBase
{
    build,
    buildGrand,
    buildDelMini,
    delBuilding,
    eventSound,
    click,
    star,
    Ding,
    WinAssignment,
    ovation,
    tradeEnd,
    coins,
    VillaUpdate
}
