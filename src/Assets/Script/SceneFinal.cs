/*
 * The next button marks the story as shown and moves to the villa scene.
 */
using UnityEngine;

  public class SceneFinal : MonoBehaviour
  {
    public MGUIButton buttonNext;
    private bool nextScene=false;

    void Start()
    {
      buttonNext.eventPushOnButton += (MGUIButton mgb) => 
      {
      Profile.FirstShowHistory=true;
      ScreenFade.SwitchScene(Scenes.NameVilla,true);
      };
    }
  }
