/*
 * Connects the main menu buttons to starting play and to the options, exit and profile panels. It
 * also keeps a welcome line that names the active profile. A static reference to the live instance
 * is set in Awake and cleared in OnDestroy, so UpdateTextWelcome can be called statically.
 */
using UnityEngine;

  public class SceneMenu : MonoBehaviour
  {
    public MGUIButton buttonNext;
    public MGUIButton buttonOptions;
    public MGUIButton buttonExit;
    public MGUIButton buttonPlayer;
    public MGUIButton buttonWelcome;
    public GameObject prefPanelOptions;
    public GameObject prefPanelExit;
    public GameObject prefPanelProfile;
    public TextMesh textWelcome;
    public TextMesh textBackWelcome;
    private bool nextScene=false;

    private static SceneMenu _this;



    void Awake()
    {
      _this=this;
    }

    void OnDestroy()
    {
      _this=null;
    }

    void Start()
    {
      buttonNext.eventPushOnButton += (MGUIButton mgb) =>
                                      {
        // The first play goes through the history scene; once the story has been shown, play goes
        // straight to level selection.
        if(!Profile.FirstShowHistory)ScreenFade.SwitchScene("History",false);
        else ScreenFade.SwitchScene("SelectLevel",false);
      };
      buttonOptions.eventPushOnButton += (MGUIButton mgb) =>
                                      {
        PanelOptions.LoadPanel(prefPanelOptions,false);
      };
      buttonExit.eventPushOnButton += (MGUIButton mgb) =>
                                      {
        PanelQuestionExitGame.LoadPanel(prefPanelExit,false);
      };
      buttonPlayer.eventPushOnButton += (MGUIButton mgb) =>
                                      {
        PanelProfile.LoadPanel(prefPanelProfile);
      };
      buttonWelcome.eventPushOnButton += (MGUIButton mgb) =>
                                      {
        PanelProfile.LoadPanel(prefPanelProfile);
      };

      UpdateTextWelcome();
      
    }

    /// <summary>
    /// Only valid while a menu instance exists, because it writes through _this.
    /// </summary>
    public static void UpdateTextWelcome()
    {
      string s = Localization._this._welcome+Profile.GetName(Profile.ActiveProfile)+Localization._this._welcomeEnd;
      _this.textWelcome.text=s;
      // Both text meshes get the same string so they always match.
      _this.textBackWelcome.text=s;
    }

  }
