/*
 * Lets only the most recently started panel stay open: each panel's Start closes the previous one,
 * which is held statically, and CloseAllPanel closes the current one.
 */
using UnityEngine;

public class MGUIPanel : MonoBehaviour {
	
	public MGUIButton[] buttons;
	
	public MGUIElement[] elements;

	static GameObject oldPanel;

	protected virtual void Awake(){
		useGUILayout = false;
	}
	
	protected virtual void Start(){
		if (oldPanel!=null){
			MGUIPanel panel = oldPanel.GetComponent<MGUIPanel>();
			panel.CloseDefault(null);
			oldPanel = null;
		}
		oldPanel = gameObject;
	}
	
	protected virtual void Update(){
	}
	
	protected virtual void CloseDefault(MGUIButton button){
		// Clearing oldPanel first means the next Start or CloseAllPanel finds no panel left to
		// close.
		oldPanel = null;
		
		Destroy(gameObject);
		
	}
	
	public static void CloseAllPanel(){
		if (oldPanel!=null){
			MGUIPanel panel = oldPanel.GetComponent<MGUIPanel>();
			panel.CloseDefault(null);
		}
	}
}
