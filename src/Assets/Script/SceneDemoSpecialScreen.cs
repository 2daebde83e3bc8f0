/*
 * Connects the three buttons of a screen to going back to the menu, quitting, or opening a
 * purchase page and then quitting. Each handler sets GameInitializing.firstQuit before it leaves:
 * false on the way back to the menu, true whenever the application quits.
 */
using UnityEngine;

  public class SceneDemoSpecialScreen : MonoBehaviour
  {
    public MGUIButton buttonBack;
    public MGUIButton buttonExit;
    public MGUIButton buttonBuy;
    
    void Start()
    {
      buttonBack.eventPushOnButton += (MGUIButton mgb) =>
                                      {
                                      GameInitializing.firstQuit=false;
                                        ScreenFade.SwitchScene(Scenes.NameMenu,false);
                                      };
      buttonExit.eventPushOnButton += (MGUIButton mgb) =>
                                      {
                                        GameInitializing.firstQuit=true;
                                        Application.Quit();
                                      };
      buttonBuy.eventPushOnButton += (MGUIButton mgb) =>
                                      {
        Application.OpenURL("http://shop.example/buy");
        GameInitializing.firstQuit=true;
        Application.Quit();
                                      };
    }

  }
