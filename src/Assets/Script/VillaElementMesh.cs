/*
 * Stage n turns on the renderers under list[n-1] and turns off all the others; stage 0 hides every
 * child. Length is the list count.
 */
using UnityEngine;

  public class VillaElementMesh : VillaElement
  {
    public Transform[] list;



    private void Show(Transform element,bool flag)
    {
      Renderer[] a=element.GetComponentsInChildren<Renderer>();
      for(int i=0;i<a.Length;i++)
        a[i].enabled=flag;
    }

    public override void ShowElement(int id)
    {
      for(int i=0;i<list.Length;i++)
      {
        bool flag=i==id-1?true:false;
        if(id==0)flag=false;
        Show(list[i],flag);
      }
    }

    public override int Length()
    {
      return list.Length;
    }
  }
