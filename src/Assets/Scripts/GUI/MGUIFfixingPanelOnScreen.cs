/*
 * Pins this object to a corner or edge midpoint of the main camera's view. The screen point chosen
 * by point is cast into the scene as a ray, and the object is placed distentionZ along it. This
 * happens at Start and again whenever Display raises EventReplaceResolution. The last instance to
 * awaken is kept static so that UpdatePos can reposition it.
 */
using UnityEngine;

public class MGUIFfixingPanelOnScreen : MonoBehaviour {
	
	public PointOnScreen point;
	public float distentionZ = 0;
	
	Camera cam;
	
	static MGUIFfixingPanelOnScreen _this;
	
	void Awake(){
		_this = this;
	}
	
	// Use this for initialization
	void Start () {
		cam = Camera.main;
		UpdatePosition();
		Display.EventReplaceResolution += UpdatePosition;
	}
	
	public void UpdatePosition(){
		Vector3 screenPos = new Vector3();
		if (point==PointOnScreen.UpLeft){
			screenPos = new Vector3(0, Screen.height, 0);
		}
		if (point==PointOnScreen.UpRight){
			screenPos = new Vector3(Screen.width, Screen.height, 0);
		}
		if (point==PointOnScreen.DownLeft){
			screenPos = new Vector3(0, 0, 0);
		}
		if (point==PointOnScreen.DownRight){
			screenPos = new Vector3(Screen.width, 0, 0);
		}
		if (point==PointOnScreen.UpCenter){
			// For example, UpCenter on a 1280x720 screen gives the point (640, 720).
			screenPos = new Vector3(Screen.width/2f, Screen.height, 0);
		}
		if (point==PointOnScreen.DownCenter){
			screenPos = new Vector3(Screen.width/2f, 0, 0);
		}
		if (point==PointOnScreen.RightCenter){
			screenPos = new Vector3(Screen.width, Screen.height/2f, 0);
		}
		Ray ray = cam.ScreenPointToRay(screenPos);
		transform.position = ray.GetPoint(distentionZ);
	}
	
	void OnDestroy(){
		_this = null;
		// Unsubscribing keeps the static event from calling into a destroyed object.
		Display.EventReplaceResolution -= UpdatePosition;
	}
	
	public static void UpdatePos(){
		// Needs a live instance, because _this is null before Awake and after OnDestroy.
		_this.UpdatePosition();
	}
	
	public enum PointOnScreen{  
		UpLeft,
		DownLeft,
		UpRight,
		DownRight,
		UpCenter,
		DownCenter,
		RightCenter
	}
}
