using UnityEngine;

/// <summary>
/// Пользовательские тэги имён названий и прочего для юнити
/// </summary>
public static class UnityTegs
{


    /// <summary>
    /// Тэг для карты/поля в юнити
    /// </summary>
    public static string Map
    {
        get
        {
            return "Map";

        }
    }
    
    
    
    
    
    
    
    /// <summary>
    /// Тэг для кнопок в юнити
    /// </summary>
    public static string Button
    {
        get
        {
            return "Button";

        }
    }
    
    
    
    
    
    
    
    

}
