/*
 * Holds audio clips, reachable through static _this while this instance exists.
 */
using UnityEngine;


  public class ControllerSound : MonoBehaviour
  {
    public AudioClip[] soundBase;
    public static ControllerSound _this;

    void Awake()
    {
      _this=this;
    }

    void OnDestroy()
    {
      _this=null;
    }

  }
