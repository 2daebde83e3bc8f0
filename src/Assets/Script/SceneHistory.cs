/*
 * Plays the intro story as numbered stages that Update moves through, fading texts and figures in
 * and out. Stages 2, 6 and 10 wait for the player: Update unblocks the next button, and ClickNext
 * moves on when it fires, either from the button or from ControllerInput.Push. At stage 11 a click
 * marks the story as shown and loads level selection.
 */
using UnityEngine;

  public class SceneHistory : MonoBehaviour
  {
    public AlphaAnimation[] texts;
    public AlphaAnimation man;
    public AlphaAnimation woman;
    public MGUIButton buttonNext;
    private bool nextScene=false;
    private int stadia = 0;
    private float timer = 1F;


    void Start()
    {
      buttonNext.eventPushOnButton+=ClickNext;
    }

    void Update()
    {
      if(!buttonNext.BlockButton&&ControllerInput.Push)ClickNext(null);

      if(stadia==0)
      {
        timer-=Time.deltaTime;
        if(timer<=0)
        {
          texts[0].Show=true;
          man.Show=true;
          NextStadia();
        }
      }
      if(stadia==1&&(!man.Playing)){buttonNext.BlockButton=false;NextStadia();}
      if(stadia==3){texts[0].Show=false;NextStadia();}
      if(stadia==4&&(!texts[0].Playing)){texts[1].Show=true;woman.Show=true;NextStadia();}
      if(stadia==5&&(!texts[1].Playing)){buttonNext.BlockButton=false;NextStadia();}
      if(stadia==7){texts[1].Show=false;woman.Show=false;NextStadia();}
      if(stadia==8&&(!texts[1].Playing)){texts[2].Show=true;NextStadia();}
      if(stadia==9&&(!texts[2].Playing)){buttonNext.BlockButton=false;NextStadia();}
    }

    private void ClickNext(MGUIButton mgb)
    {
      // Clicks in any other stage do nothing, so presses made during a fade are ignored.
      if(stadia==2||stadia==6||stadia==10){buttonNext.BlockButton=true;NextStadia();}
      if(stadia==11)
      {
        Profile.FirstShowHistory=true;
        ScreenFade.SwitchScene("SelectLevel",false);
      }
    }
    /// <summary>
    /// The timer is reset on each step, but only stage 0 reads it, so it only delays the first
    /// appearance.
    /// </summary>
    private void NextStadia(){stadia++;timer=2F;}
  }
