/*
 * Lets the player spend villa points on upgrades, one point per click. Each button index matches
 * both a VillaElement and an entry in the saved upgrade levels. Start restores the levels and
 * blocks the buttons of finished elements, or all buttons when no points remain. Hovering a button
 * starts a preview that switches every half second between the next stage and the current one.
 * Leaving the button restores the current view.
 */
using UnityEngine;

  public class SceneVilla : MonoBehaviour
  {
    public VillaElement[] elements;
    public MGUIButton[] buttons;
    public ParticleSystem[] roseFx;
    public MGUIButton exit;
    public MGUINumberCollectionLine points;
    public Renderer panelPoints;

    private int[] levels;
    private bool preview=false;
    private bool previewStadiaHide=false;
    private int previewLevel=0;
    private float previewTimer=0;

    /// <summary>
    /// Sum of all upgrade levels, checked against 77 for completion and against 2 for skipping
    /// help.
    /// </summary>
    private int amoundDetals=0;

    void Start()
    {
      exit.eventPushOnButton+=ClickOnExit;
      for(int i=0;i<buttons.Length;i++)
      {
        buttons[i].eventPushOnButton+=ClickOnUpdate;
        buttons[i].eventCursorOnButton+=CursorOnUpdate;
        buttons[i].eventCursorOutButton+=CursorOutButton;
      }

      points.SetNumber(Profile.VilaPoints);
      levels=Profile.GetVilaUpdate();
      int lenght=0;
      for(int i=0;i<elements.Length;i++)
      {
        elements[i].ShowElement(levels[i]);
        elements[i].SeNumberLevel(levels[i],elements[i].Length());
        amoundDetals+=levels[i];
        lenght+=elements[i].Length();

        // An element at its last stage takes no more upgrades, so its button and counters are
        // turned off.
        if(levels[i]==elements[i].Length())
        {
          buttons[i].BlockButton=true;
          elements[i].ClearNumberLevel();
        }
      }
      if(amoundDetals>=2)HelpController.Skip();

      IsCompleted();

      if(Profile.VilaPoints<=0)BlockButtons();
    }

    private void ClickOnExit(MGUIButton b)
    {
      ScreenFade.SwitchScene(Scenes.NameSelectLevel,false);
    }

    private void IsCompleted()
    {
      if(amoundDetals==77)
      {
        panelPoints.enabled=false;
        points.Clear();
      }
    }

    void Update()
    {
      if(preview)
      {
        previewTimer-=Time.deltaTime;
        if(previewTimer<=0)
        {
          if(!previewStadiaHide)
          {
            for(int i=0;i<elements.Length;i++)
            {
              int lvTmp=levels[i];
              // Only the hovered element is drawn one stage ahead.
              if(i==previewLevel)lvTmp+=1;
              elements[i].ShowElement(lvTmp);
            }
          }
          else UpdateLevels();

          // Switches phase, next stage then current, repeating while the cursor stays on the
          // button.
          previewTimer=0.5F;
          previewStadiaHide=!previewStadiaHide;
        }
      }
    }


    private void ClickOnUpdate(MGUIButton b)
    {
      int i=b.ButtonID;

      amoundDetals++;
      levels[i]++;
      elements[i].ShowElement(levels[i]);
      elements[i].SeNumberLevel(levels[i],elements[i].Length());
      Profile.SetVilaUpdate(i,levels[i]);
      Profile.VilaPoints-=1;
      points.SetNumber(Profile.VilaPoints);

      if(Profile.VilaPoints<=0)
      {
        BlockButtons();
        // Turning preview off stops the Update cycle from showing stages the player can no longer
        // buy.
        preview=false;
      }

      if(levels[i]==elements[i].Length())
      {
        elements[i].ClearNumberLevel();
        b.BlockButton=true;
        preview=false;
      }
        
      Sound.Play(SoundBase.VillaUpdate);
      Sound.Play(SoundBase.buildGrand,4f);
      roseFx[i].Play();

      // Holds the just-bought stage on screen for half a second before the next preview switch.
      previewTimer=0.5F;

      IsCompleted();
    }

    private void CursorOnUpdate(MGUIButton b)
    {
      previewLevel=b.ButtonID;
      previewTimer=0;
      preview=true;
      previewStadiaHide=false;
    }

    private void CursorOutButton(MGUIButton b)
    {
      // Restores the real stages only when a preview may have changed them.
      if(preview)UpdateLevels();

      previewTimer=0;
      preview=previewStadiaHide=false;
    }

    private void UpdateLevels()
    {
      for(int i=0;i<elements.Length;i++)
      {
        elements[i].ShowElement(levels[i]);
      }
    }

    private void BlockButtons()
    {
      for(int i=0;i<buttons.Length;i++)
      {
        buttons[i].BlockButton=true;
        elements[i].ClearNumberLevel();
      }
    }
  }
