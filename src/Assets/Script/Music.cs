/*
 * Keeps one music player that lasts across scene loads and fades its volume in and out each frame.
 * GetMusic creates it on first use: a GameObject with this component and a looping AudioSource.
 * PlaySmooth starts a clip at zero volume and SmoothCikl raises it toward levelVolume. PlayReplace
 * and StopSmooth make SmoothCikl lower it to zero. If a replacement clip is waiting at that point,
 * SmoothCikl starts it and switches back to fading in. The fade rate is the last speedSmooth
 * passed in, applied per second of TimePause.deltaTime.
 */
using UnityEngine;

  public class Music : MonoBehaviour
  {
    private static Music music;
    private float setTime=0;
    private bool smoothPlay=false;
    private bool playing=false;
    public float volume=0;
    public float levelVolume=0;
    private AudioClip clipFoReplace=null;
    private bool replaceRndTime=false;
    private float speedForSmooth=0;


    void Awake()
    {
      useGUILayout=false;
    }

    void Start()
    {
      // Fade-ins aim for the saved music volume until SetVolume changes levelVolume.
      levelVolume=Profile.Settings.VolumeMusic;
    }

    void Update()
    {
      SmoothCikl();
    }

    /// <summary>
    /// Циклическя функция плавного затухания и проигрывания музыки
    /// </summary>
    private void SmoothCikl()
    {
      // smoothPlay true means fading in; false means fading out, which is also when a waiting
      // replacement clip gets started.
      if(smoothPlay)
      {
        if(volume<levelVolume)
        {
          volume+=TimePause.deltaTime*speedForSmooth;
          // Clamp so a step cannot overshoot: volume 0.95, target 1 and a step of 0.1 end at 1,
          // not 1.05.
          if(volume>=levelVolume){volume=levelVolume;}
          audio.volume=volume;
        }
      }
      else 
      {
        if(volume>0)
        {
          volume-=TimePause.deltaTime*speedForSmooth;
          if(volume<=0)
          {
            volume=0;
            if(clipFoReplace!=null)
            {
              Play(clipFoReplace);
              // smoothPlay is false in this branch, so this flip makes the new clip climb from 0
              // to levelVolume.
              smoothPlay=!smoothPlay;
              if(replaceRndTime)
              {
                float lenghSound=clipFoReplace.length;
                audio.time=Random.Range(0f,lenghSound);
              }
              clipFoReplace=null;
            }
          }
          audio.volume=volume;
        }
      }
    }

    /// <summary>
    /// Плавное проигрывания музыки 
    /// </summary>
    /// <param name="clip"> проигрываемая музыка</param>
    /// <param name="rndTimeStart"> будет проигрывания в случайном месте</param>
    public void PlaySmooth(AudioClip clip,bool rndTimeStart,float speedSmooth)
    {
      speedForSmooth=speedSmooth;
      // Starting from zero makes every fade-in begin in silence, whatever the previous volume was.
      volume=0;
      audio.volume=0;
      Play(clip);
      smoothPlay=true;
      if(rndTimeStart)
      {
        float lenghSound=clip.length;
        audio.time=Random.Range(0f,lenghSound);
      }
    }

    /// <summary>
    /// погасить звук и запустить другой
    /// </summary>
    /// <param name="clip"> проигрываемая музыка</param>
    /// <param name="rndTimeStart"> будет проигрывания в случайном месте</param>
    public void PlayReplace(AudioClip clip,bool rndTimeStart,float speedSmooth)
    {
      speedForSmooth=speedSmooth;
      smoothPlay=false;
      // Playing reports false until SmoothCikl actually starts the replacement clip.
      playing=false;
      replaceRndTime=rndTimeStart;
      clipFoReplace=clip;
    }

    /// <summary>
    /// Остановить плавное проигрывания музыки
    /// </summary>
    public void StopSmooth(float speedSmooth)
    {
      speedForSmooth=speedSmooth;
      smoothPlay=false;
      playing=false;
      // Dropping any waiting replacement keeps the fade-out from starting another clip.
      clipFoReplace=null;
    }

    private void Play(AudioClip clip)
    {
      playing=true;
      audio.clip=clip;
      audio.Play();
    }

    /// <summary>
    /// Установить громкость
    /// </summary>
    /// <value>The set volume.</value>
    public float SetVolume
    {
      set
      {
        // Values outside 0..1 are ignored and nothing changes.
        if(value<=1f&&value>=0f)
        {
          levelVolume=value;
          volume=value;
          audio.volume=value;
          // At or below 0.1 the source is muted, so 0.05 gives silence rather than a faint track.
          if(value<=0.1&&!audio.mute)Mute=true;
          if(value>0.1&&audio.mute)Mute=false;
        }
      }
    }

    private bool Mute{set{audio.mute=value;}}

    public bool Playing{get{return playing;}}

    public static Music GetMusic()
    {
      if(music==null)
      {
        GameObject go=new GameObject("Music");
        DontDestroyOnLoad(go);
        music=go.AddComponent<Music>();
        // The AudioSource this component drives through its audio property lives on the same
        // GameObject.
        go.AddComponent<AudioSource>();
        // The clip loops, and no code here stops it, so fading out only lowers its volume to zero.
        go.audio.loop=true;
      }
      return music;
    }
  }
