/*
 * Shows a level button's number from its ButtonID. Activate moves the number down 0.2 for open
 * buttons, and SetNotCreateCity moves it back up 0.2 while swapping in the unbuilt-city mesh.
 */
using UnityEngine;

  public class SelectLevelButton : MonoBehaviour
  {
    public Mesh notCreateCity;
    public MGUIButton button;
    public MGUINumberCollectionLine number;


    public void Activate()
    {
      number.SetNumber(button.ButtonID);
      if(!button.blockButton)number.transform.position-=new Vector3(0,0.2F,0);
    }

    public void SetNotCreateCity()
    {
      button.SetMesh(notCreateCity);
      number.transform.position+=new Vector3(0,0.2F,0);
    }
  }
