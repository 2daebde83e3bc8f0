/*
 * Builds the level map from saved progress. Each level button is blocked unless the profile has
 * that level open, and the highest open index becomes endLevel. The mark position, the rose
 * effect, the rank image and the play button's target all come from endLevel. In demo mode, levels
 * past Scenes.DEMO_COUNT_LEVEL lead to a special screen instead of a level. Update spins the mark,
 * plays the rose effect half a second after playFx is raised, and shows a hint arrow after five
 * seconds when only the first level is open.
 */
using UnityEngine;

  public class SceneSelectLevel : MonoBehaviour
  {
    /// <summary>
    /// Static flag that Update consumes once, after 0.5 s, by playing the effect and resetting it
    /// to false.
    /// </summary>
    public static bool playFx;

    public MGUIButton buttonNext;
    public MGUIButton buttonBack;
    public MGUIButton buttonVilla;
    public MGUIButton buttonSandbox;
    public SelectLevelButton[] levels;
    public ParticleSystem roseFx;
    public Transform mark;
    public Renderer markR;
    public Renderer arrow;
    public Renderer[] listRangRome;

    private bool clickOnLevel=false;
    /// <summary>
    /// Index of the last open level; it stays 0 if none is open.
    /// </summary>
    private int endLevel;
    private float timerFx=0;
    private bool arrowShow=false;
    private float arrowTimer;


    void Start()
    {
      bool[] open=Profile.GetLevelOpen();
      // open must have at least as many entries as levels. endLevel ends on the last true index:
      // open = {true, true, false} gives 1.
      for(int i=0;i<levels.Length;i++)
      {
        levels[i].button.eventPushOnButton+=ClickOnLevel;
        levels[i].button.BlockButton=!open[i];
        if(open[i])endLevel=i;
        levels[i].Activate();
      }
      mark.position=levels[endLevel].transform.position+new Vector3(0,0,0.1f);
      // The rose effect sits on the level before endLevel, the last one finished.
      if(endLevel>0)roseFx.transform.position=new Vector3(levels[endLevel-1].transform.position.x,levels[endLevel-1].transform.position.y,roseFx.transform.position.z);
      // Index 29 is treated as the final level; once the game has ended, the effect moves onto it
      // instead.
      if(endLevel==29&&Profile.EndGame)roseFx.transform.position=new Vector3(levels[endLevel].transform.position.x,levels[endLevel].transform.position.y,roseFx.transform.position.z);

      buttonNext.eventPushOnButton += (MGUIButton mgb) =>
                                        {
        if(!Scenes.DEMO_MODE)
        {
          ControllerMusic.SetStopInEndScene=true;
          // Scene names are "Level" plus a 1-based number, so endLevel 0 loads Level1.
          ScreenFade.SwitchScene("Level"+(endLevel+1),true);
        }
        else 
        {
          // With DEMO_COUNT_LEVEL 3 and endLevel 3, the next level would be 4 > 3, so the special
          // screen loads.
          if(endLevel+1>Scenes.DEMO_COUNT_LEVEL)
          {
            // On the way to the special screen, music is not set to stop at the end of the scene,
            // unlike on the level path.
            ControllerMusic.SetStopInEndScene=false;
            ScreenFade.SwitchScene(Scenes.NameDemoSpecialScreen,false,0.5F);
          }
          else 
          {
            ControllerMusic.SetStopInEndScene=true;
            ScreenFade.SwitchScene("Level"+(endLevel+1),true);
          }
        }
      };

      buttonBack.eventPushOnButton += (MGUIButton mgb) =>
                                        {
        ScreenFade.SwitchScene(Scenes.NameMenu,false);
      };
      buttonVilla.eventPushOnButton += (MGUIButton mgb) =>
                                        {
        ScreenFade.SwitchScene(Scenes.NameVilla,true);
      };
      // With only the first level open, the villa is blocked and the hint arrow countdown starts.
      if(endLevel==0)
      {
        arrowShow=true;
        buttonVilla.BlockButton=true;
      }
      if(Profile.EndGame)markR.enabled=false;
      // The last open level shows the unbuilt-city mesh, except level 29 once the game has ended.
      if(endLevel==29&&!Profile.EndGame)levels[endLevel].SetNotCreateCity();
      if(endLevel<29)levels[endLevel].SetNotCreateCity();
      if(!Profile.EndGame)listRangRome[endLevel].enabled=true;

      buttonSandbox.eventPushOnButton += (MGUIButton mgb) =>
                                                                    {
        ScreenFade.SwitchScene(Scenes.NameSandbox,true);
      };
      // Sandbox stays locked before index 6 and always in demo mode, and the villa button then
      // moves to x 0.
      if(endLevel<6 || Scenes.DEMO_MODE)
      {
        buttonSandbox.BlockButton=true;
        buttonVilla.transform.position=new Vector3(0f, buttonVilla.transform.position.y, buttonVilla.transform.position.z);
      }
    }

    void Update()
    {
      mark.eulerAngles+=new Vector3(0,0,Time.deltaTime*25);

      if(playFx)
      {
        timerFx+=Time.deltaTime;
        if(timerFx>0.5F)
        {
          roseFx.Play();
          playFx=false;
          Sound.Play(SoundBase.VillaUpdate);
        }
      }

      if(arrowShow)
      {
        arrowTimer+=Time.deltaTime;
        if(arrowTimer>=5F)
        {
          arrowShow=false;
          arrow.enabled=true;
        }
      }

    }

    private void ClickOnLevel(MGUIButton b)
    {
      // The first click wins; later clicks cannot start a second scene switch.
      if(!clickOnLevel)
      {
        ControllerMusic.SetStopInEndScene=true;
        clickOnLevel=true;

        if(!Scenes.DEMO_MODE)
        {
          // ButtonID is used directly as the scene number.
          ScreenFade.SwitchScene("Level"+b.ButtonID,true);
        }
        else
        {
          if(b.ButtonID>Scenes.DEMO_COUNT_LEVEL)
          {
            ControllerMusic.SetStopInEndScene=false;
            ScreenFade.SwitchScene(Scenes.NameDemoSpecialScreen,false,0.5F);
          }
          else 
          {
            ScreenFade.SwitchScene("Level"+b.ButtonID,true);
          }
        }
      }
    }
  }
