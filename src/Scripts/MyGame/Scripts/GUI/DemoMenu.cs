/*
 * Wires the demo menu buttons in Start. The buy button opens the store page, sets
 * GameInitializing.firstQuit and quits. The optional our-games button spawns its panel prefab
 * through PanelOurGame.LoadPanel.
 */
using UnityEngine;

public class DemoMenu : MonoBehaviour
{

    public MGUIButton buttonBuy;

    public MGUIButton buttonOurGames;
    public GameObject prefPanelOurGame;

    // Use this for initialization
    void Start()
    {
        buttonBuy.eventPushOnButton += (MGUIButton mgb) =>
        {
            Application.OpenURL("http://store.example/buy");
            GameInitializing.firstQuit = true;
            Application.Quit();
        };
        if (buttonOurGames != null)
        {
            buttonOurGames.eventPushOnButton += (MGUIButton mgb) =>
            {
                PanelOurGame.LoadPanel(prefPanelOurGame);
            };
        }
    }
}
