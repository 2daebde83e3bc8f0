/*
 * Shows logo textures one by one on a renderer, then loads the scene named nexSceneName. With
 * scanFile set, it also adds logo1.jpg to logo10.jpg from the data folder's Logo directory. A logo
 * advances after pause seconds or on any key press. Each swap is wrapped in ScreenFade.Fade
 * changes, and the code waits while ScreenFade.Playing.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;


  public class SceneLogo : MonoBehaviour
  {
    public Renderer rendererMat;
    public float pause= 3.0f;
    public List<Texture> listLogo=new List<Texture>();
    public bool scanFile;
    public string nexSceneName;

    private int curentLogo=0;
    private bool next=false;
    private bool loadLevel=false;
    private bool noLogo=false;
    private float time=0;
 

    void Awake()
    {
      useGUILayout=false;
    }

    void Start()
    {
      if(scanFile)
      {
        string path=Application.dataPath+"/Logo/";
        for(int i=1;i<11;i++)
        {
          string name="logo"+i+".jpg";
          if(File.Exists(path+name))
            listLogo.Add(new WWW("file://"+path+name).texture);
        }
      }
      SetLogo();
      // With no textures, Update loads the next scene on its first frame.
      if(listLogo.Count==0)noLogo=true;
    }
    void Update()
    {
      if(noLogo||(loadLevel&&!ScreenFade.Playing))Application.LoadLevel(nexSceneName);
      if(!loadLevel)SelectLogo();
    }

    private void SelectLogo()
    {
      if(!ScreenFade.Playing)
      {
        if(Input.anyKeyDown)Next();
        time+=Time.deltaTime;
        if(time>=pause){time=0;Next();}
      }
      if(next&&!ScreenFade.Playing)
      {
        curentLogo+=1;
        // Past the last logo, this starts a fade and sets loadLevel, so Update loads the scene
        // once that fade stops playing.
        if(curentLogo>listLogo.Count-1)
        {
          ScreenFade.Fade=true;
          loadLevel=true;
        }
        else 
        {
          SetLogo();
          next=false;
          ScreenFade.Fade=false;
        }
      }
    }

    private void Next()
    {
      // The last logo gets no fade here; SelectLogo starts one when leaving for the next scene.
      if(curentLogo<listLogo.Count-1)ScreenFade.Fade=true;
      next=true;
      time=0;
    }

    private void SetLogo()
    {
      // Skips the swap if the index is past the list or the entry is null, leaving the previous
      // texture shown.
      if(listLogo.Count-1>=curentLogo&&listLogo[curentLogo]!=null)
        rendererMat.material.mainTexture=listLogo[curentLogo];
    }

  }
