/*
 * Animates a row of DownButtons. The hovered button grows and eases back to its start spot, while
 * the buttons beside it shift 0.03 sideways away from it. A click loads the panel matching the
 * button's ID. Hover has to keep being reported; once 0.15 s pass without a report, the highlight
 * clears.
 */
using UnityEngine;
 
public class DownButtonsController : MonoBehaviour
{
	public DownButton[] buttons;
	
	private int countButtons;
	private float pause;
	/// <summary>
	/// A value of -1 means nothing is hovered; otherwise it holds a ButtonID, which ScalingButtons
	/// compares to the array index, so IDs must match array positions.
	/// </summary>
	private int pickingID = -1;
	
	private const float MAX_SCALE = 0.5f;
	
	void Awake ()
    {
		useGUILayout = false;	
	}
	
	void Start ()
    {
		countButtons = buttons.Length;
		for (int i = 0; i < countButtons; i ++)
        {
			buttons[i].eventPushOnButton += Click;
			buttons[i].eventPickingOfButton += Picking;
		}
	}
	
	void Update ()
    {
		ScalingButtons();	
	}
	
	private void ScalingButtons () // увеличение размера кнопок и сдвиг к центру.
	{
		for (int i = 0; i < countButtons; i ++)
        {
			if (pickingID == i) // активная кнопка.
            {
				buttons[i].LerpMove(buttons[i].GetStartPosition, Time.deltaTime);
				// Scale grows at 4 per second until it reaches 0.5, and the last step can
				// overshoot, for example 0.48 + 0.05 = 0.53.
				if (buttons[i].Scale < MAX_SCALE) buttons[i].Scale += Time.deltaTime * 4;
			}else // не активная кнопка.
            {
				if (buttons[i].Scale > 0)
                {
					buttons[i].Scale -= Time.deltaTime * 4;
					if (buttons[i].Scale < 0) buttons[i].Scale = 0;
				}
				if (pickingID != -1) // включен режим активности.
                {
					// Buttons left of the hovered index aim 0.03 left of their start and buttons
					// to the right aim 0.03 right. This loop runs once for every non-hovered
					// button, so the offsets are eased several times per frame.
					for (int l = 0; l < countButtons; l ++)
                    {
						if (l < pickingID) buttons[l].LerpMove(buttons[l].GetStartPosition - new Vector3(0.03f, 0, 0), Time.deltaTime);
						if (l > pickingID) buttons[l].LerpMove(buttons[l].GetStartPosition + new Vector3(0.03f, 0, 0), Time.deltaTime);
					}
				}else // все спокойно, каждый на своем месте.
                {
					for (int l = 0; l < countButtons; l ++)
                    {
						buttons[l].LerpMove(buttons[l].GetStartPosition, Time.deltaTime);
					}
				}
			}
			// The applied scale is 1 + Scale, so buttons range from 1 up to about 1.5.
			buttons[i].LerpScale(1 + buttons[i].Scale, Time.deltaTime * 5);
		}
		// The pause is checked after the loop, so a hover reported this frame stays in effect
		// until the pause runs out.
		if (pause <= 0)
        {
			pickingID = -1;
		}else 
        {
			pause -= Time.deltaTime;
		}
	}
	
	void Click (MGUIButton mgb)
	{
		MGUIPanelLoader.LoadPanel(mgb.ButtonID);
	}
	
	void Picking (MGUIButton mgb, float f)
	{
		pickingID = mgb.ButtonID;
		pause = 0.15f;
	}
}
