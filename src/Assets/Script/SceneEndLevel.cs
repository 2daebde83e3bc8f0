/*
 * Enables one background renderer, picked at random from the whole array, and makes the next
 * button mark the story as shown and load the villa scene.
 */
using UnityEngine;

  public class SceneEndLevel : MonoBehaviour
  {
    public MGUIButton buttonNext;
    public Renderer[] fone;
    private bool nextScene=false;

    void Start()
    {
      buttonNext.eventPushOnButton += (MGUIButton mgb) => 
      {
        Profile.FirstShowHistory=true;
        ScreenFade.SwitchScene(Scenes.NameVilla,true);
      };

      fone[Random.Range(0,fone.Length)].enabled=true;
    }
  }
