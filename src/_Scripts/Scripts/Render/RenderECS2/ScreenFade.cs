/*
 * Drives a full-screen black overlay by animating the alpha of its material's _TintColor. The live
 * instance is kept in a static field so that static members can start a fade. Fade true darkens
 * from 0 to 1, and Fade false clears from 1 to 0. Update advances alpha each frame by speed times
 * TimePause.deltaTime. SwitchScene starts a darkening fade and, once alpha reaches 1, loads the
 * named scene either directly or through Loading.Level.
 */
using UnityEngine;

public class ScreenFade : MonoBehaviour
{
    private const string NAME_COLOR = "_TintColor";


    private const float ALPHA_SPEED = 1.5f;


    #region static

    /// <summary>
    /// The static accessors dereference this field, so they need an instance whose Awake has run.
    /// OnDestroy sets it back to null.
    /// </summary>
    private static ScreenFade _this;


    private bool playAlpha;
    private bool fade;
    private float alpha;




    private bool switchScene;
    private string switchSceneName;
    private bool switchSceneInLoading;


    private Renderer _renderer;
    private Material _renMat;



    private float speed;

    private bool switchingScene;



    void Awake()
    {
        _this = this;
        useGUILayout = false;
    }






    void OnDestroy()
    {
        _this = null;
    }



    #endregion








    public bool startFade;









    void Start()
    {
        speed = ALPHA_SPEED;
        _renderer = renderer;
        _renMat = _renderer.material;
        playAlpha = false;
        if (startFade)
        {
            // With startFade set, the scene begins fully black (alpha 1) and then clears. The
            // renderer is enabled and tinted here so the very first frame is already black.
            Fade = false;
            _renderer.enabled = true;
            _renMat.SetColor(NAME_COLOR, new Color(0f, 0f, 0f, alpha));
        }
    }



    void Update()
    {
        if (playAlpha)
        {

            _renderer.enabled = true;
            if (fade)
            {
                // At ALPHA_SPEED 1.5, a full fade takes about 0.67 s. While paused,
                // TimePause.deltaTime returns real frame time, so the fade still advances when
                // timeScale is 0.
                alpha += speed * TimePause.deltaTime;

            }

            else
            {
                alpha -= speed * TimePause.deltaTime;
            }

            if (!fade && alpha <= 0f)
            {
                _renderer.enabled = false;
                alpha = 0f;
                playAlpha = false;
            }

            if (fade && alpha >= 1f)
            {
                alpha = 1f;
                playAlpha = false;


                if (switchScene)
                {
                    if (!switchSceneInLoading)
                        Application.LoadLevel(switchSceneName);
                    else
                        Loading.Level = switchSceneName;
                }

            }

            _renMat.SetColor(NAME_COLOR, new Color(0f, 0f, 0f, alpha));

        }

    }


    /// <summary>
    /// Если работает затенение
    /// </summary>
    public static bool Playing
    {
        get
        {
            return _this.playAlpha;
        }
    }
    
    
    
    
    
    
    /// <summary>
    /// Затемнение начать
    /// </summary>
    public static bool Fade
    {
        set
        {
            _this.speed = ALPHA_SPEED;
            _this.fade = value;
            _this.playAlpha = true;


            if (value)
            {
                _this.alpha = 0f;
            }
            else
            {
                _this.alpha = 1f;
            }
        }
    }




    /// <summary>
    /// Произвести затемнение и сменить сцену
    /// </summary>
    public static void SwitchScene(string scene, bool loading)
    {
        SwitchScene(scene, loading, ALPHA_SPEED);
    }




    /// <summary>
    /// Произвести затемнение и сменить сцену
    /// </summary>
    public static void SwitchScene(string scene, bool loading, float alphaSpeed)
    {
        // switchingScene is only ever set to true, so only the first switch request on an instance
        // takes effect.
        if (!_this.switchingScene)
        {
            TimePause.Pause = false;
            ControllerMusic.EndingScene();
            // The Fade setter resets speed to ALPHA_SPEED, so the custom alphaSpeed must be
            // assigned after this line.
            Fade = true;
            _this.switchingScene = true;
            _this.speed = alphaSpeed;
            _this.switchScene = true;
            _this.switchSceneName = scene;
            _this.switchSceneInLoading = loading;
        }
    }
}
