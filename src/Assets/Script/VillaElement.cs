/*
 * Base for villa parts; subclasses supply ShowElement and Length. It shows the current and maximum
 * stage, each minus decLevel: stage 3 of 5 with decLevel 1 shows 2 and 4.
 */
using UnityEngine;

  public class VillaElement : MonoBehaviour
  {
    public MGUINumberCollectionLine levelTic;
    public MGUINumberCollectionLine levelDo;
    
    public int decLevel=0;

    public virtual void ShowElement(int id){}

    public virtual int Length()
    {
      return 0;
    }

    public void SeNumberLevel(int lvTic,int lvDo)
    {
      levelTic.SetNumber(lvTic-decLevel);
      levelDo.SetNumber(lvDo-decLevel);
    }

    public void ClearNumberLevel()
    {
      levelTic.Clear();
      levelDo.Clear();
    }
  }
