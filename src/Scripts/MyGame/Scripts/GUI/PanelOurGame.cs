/*
 * Panel of three buttons wired in Start. The first button closes the panel through the base
 * CloseDefault. The second and third each open a store page, set GameInitializing.firstQuit and
 * quit. LoadPanel instantiates a panel prefab as a child of the main camera.
 */
using UnityEngine;

public class PanelOurGame : MGUIPanel
{
    protected override void Start()
    {
        // Start indexes buttons 0 to 2, so the panel's buttons list needs at least three entries.
        buttons[0].eventPushOnButton += CloseDefault;
        buttons[1].eventPushOnButton += (MGUIButton mgb) =>
        {
            Application.OpenURL("http://store.example/game1");
            GameInitializing.firstQuit = true;
            Application.Quit();
        };
        buttons[2].eventPushOnButton += (MGUIButton mgb) =>
        {
            Application.OpenURL("http://store.example/game2");
            GameInitializing.firstQuit = true;
            Application.Quit();
        };
    }




    #region static

    public static void LoadPanel(GameObject pref)
    {
        GameObject newPanel = (GameObject)Instantiate(pref);
        newPanel.transform.parent = Camera.main.transform;

        // The parent is assigned first, and the prefab's local position, rotation and scale are
        // copied afterwards. This places the panel relative to the camera the same way it sits in
        // the prefab.
        newPanel.transform.localPosition = pref.transform.localPosition;
        newPanel.transform.localEulerAngles = pref.transform.localEulerAngles;
        newPanel.transform.localScale = pref.transform.localScale;

    }




    #endregion

}
