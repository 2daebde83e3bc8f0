/*
 * Holds the menu's welcome strings; the live instance is reachable through the static _this from
 * Awake until it is destroyed.
 */
using UnityEngine;

  /// <summary>
  /// Строки языка игры
  /// </summary>
  public class Localization : MonoBehaviour
  {
    public static Localization _this;

    public string _welcome;
    public string _welcomeEnd;
    public string _playerName;

    void Awake()
    {
      useGUILayout=false;
      _this=this;
    }

    void OnDestroy()
    {
      _this=null;
    }
  }
