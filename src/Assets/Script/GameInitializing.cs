  /// <summary>
  /// Состояние запуска игры
  /// </summary>
  public static class GameInitializing
  {
    /// <summary>
    /// Игра закрывается из демо-экрана (выход или покупка)
    /// </summary>
    public static bool firstQuit;
  }
