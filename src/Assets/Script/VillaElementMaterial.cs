/*
 * Stage 0 hides the renderer; stage n shows texture list[n-1], so the top stage equals the texture
 * count.
 */
using UnityEngine;

  public class VillaElementMaterial : VillaElement
  {
    public Texture[] list;
    public Renderer rendererElement;


    public override void ShowElement(int id)
    {
      bool flag=id>0?true:false;
      rendererElement.enabled=flag;
      if(flag)rendererElement.material.mainTexture=list[id-1];
    }

    public override int Length()
    {
      return list.Length;
    }

  }
