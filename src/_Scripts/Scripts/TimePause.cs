using UnityEngine;

/// <summary>
/// Класс для паузы игры или любых аних импацтов
/// </summary>
public class TimePause : MonoBehaviour
{

    /// <summary>
    /// Пауза игры
    /// </summary>
    static bool pause;

    /// <summary>
    /// Дельта
    /// </summary>
    static float _deltaTime;


    /// <summary>
    /// Локальное время
    /// </summary>
    float ltime;


    /// <summary>
    /// Дельта
    /// </summary>
    float dtime;






    /// <summary>
    /// Очищает статические переменные
    /// </summary>
    void Awake()
    {
        _deltaTime = 0f;
        Pause = false;

        useGUILayout = false;

    }




    void Update()
    {


        dtime = Time.realtimeSinceStartup - ltime;
        ltime = Time.realtimeSinceStartup;

        _deltaTime = dtime;




    }


    
    
    
    
    
    /// <summary>
    /// Время прошедшее за последний кадр
    /// </summary>
    public static float deltaTime
    {
        get
        {
            if (pause)
            {
                return _deltaTime;
            }
            else
            {
                return Time.deltaTime;
            }
        }
    }
    
    
    
    
    
    
    
    /// <summary>
    /// Пауза?
    /// </summary>
    public static bool Pause
    {
        get
        {
            return pause;
        }

        set
        {


            if (value)
            {
                Time.timeScale = 0f;

            }
            else
            {
                Time.timeScale = 1f;
            }


            pause = value;
        }
    }
}
