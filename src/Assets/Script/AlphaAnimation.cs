/*
 * Fades this object's renderer in or out by moving the alpha of its material's "_TintColor"
 * between 0 and 0.5 at 0.5 per second. Setting Show starts a fade, Update advances it, and Playing
 * reports whether one is running.
 */
using UnityEngine;

  public class AlphaAnimation : MonoBehaviour
  {
    private const string NAME_COLOR="_TintColor";
    private const float ALPHA_SPEED=0.5F;
    private bool playAlpha=false;
    private bool show=false;
    private float alpha=0;
    private Renderer _renderer;
    private Material _renMat;
    private float speed=0;

    public bool startFade=false;

    void Start()
    {
      speed=ALPHA_SPEED;
      _renderer=renderer;
      _renMat=_renderer.material;
    }
    void Update()
    {
      if(playAlpha)
      {
        _renderer.enabled=true;
        if(show)alpha+=speed*Time.deltaTime;
        else alpha-=speed*Time.deltaTime;

        if(!show&&alpha<=0)
        {
          _renderer.enabled=false;
          alpha=0;
          playAlpha=false;
        }

        if(show&&alpha>=0.5F)
        {
          alpha=0.5F;
          playAlpha=false;
        }
            
        // Example: at 0.5 per second, the 0 to 0.5 range takes one second either way.
        _renMat.SetColor(NAME_COLOR,new Color(0.5F,0.5F,0.5F,alpha));
      }
    }

    public bool Playing{get{return playAlpha;}}
    public bool Show
    {
      set
      {
        speed=ALPHA_SPEED;
        show=value;
        playAlpha=true;
        // Each fade restarts from the opposite end, so it always runs the full range.
        if(value)alpha=0;
        else alpha=0.5F;
      }
    }
  }
