/*
 * Drives one on-screen alert for a bandit or a fire. AddBandit and AddFire work through the static
 * instance. Each one shows its own icon only when no alert is active, subscribes Hide to the
 * source's removal event and starts a 10-second countdown. Update counts down and runs a drop-in
 * animation. Clicking the icon moves the camera to the source's map position and hides the alert.
 * Hide is the single exit: it unsubscribes from the source, clears both references and turns off
 * the renderer and collider.
 */
using UnityEngine;

public class AttentionUp : MonoBehaviour {

	public Mesh meshFire;
	public Mesh meshBandit;
	
	public MGUIButton button;
	
	public GameObject lineGo;
	
	/// <summary>
	/// Seconds an alert stays visible before Update hides it.
	/// </summary>
	private const float TIME_SHOWING = 10f;
	
	private Transform _transform;
	
	private MeshFilter meshFilter;
	
	private bool playAnimation = false;
	private Vector3 playAnimationStartV3;
	
	private float pauseToendShow;
	
	private bool activate = false;
	
	
	
	
	private Bandit bandit;
	
	BuilderFire fire;
	
	
	private static AttentionUp _this;
	
	void Awake() {
		
		_this = this;
		
		_transform = lineGo.transform;
		
		meshFilter = lineGo.GetComponent<MeshFilter>();
		
	}
	
	
	// Use this for initialization
	void Start () {
		
		button.eventPushOnButton += new EventHandlerMGUIButton(Click);
		
		playAnimationStartV3 = _transform.localPosition;
		
		// A hidden icon keeps its collider off so it can't receive clicks.
		_transform.collider.enabled = false;
		
	}
	
	void OnDestroy() {
		
		_this = null;
		
		
	}
	
	private void Click(MGUIButton b) {
		
		if ( activate ) {
			
			if ( bandit != null ) {
				
				ControllerPositionCamera.SetPosition(bandit.GetTicVectorMap);
				
				Hide();
				
			}
			
			if ( fire != null ) {
				
				ControllerPositionCamera.SetPosition(fire.GectVectorMap);
				
				Hide();
				
			}
			
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if ( activate ) {
			
			if ( (pauseToendShow -= Time.deltaTime) <= 0 ) {
				
				Hide();
				
			}
			
		}
		
		
		if ( playAnimation ) {
			
			
			// Eases back toward the resting position cached in Start, closing a share of the gap
			// each frame, and stops once closer than 0.005 units.
			_transform.localPosition = Vector3.Lerp(_transform.localPosition, playAnimationStartV3, 5f * Time.deltaTime);
			
			if ( Vector3.Distance(_transform.localPosition, playAnimationStartV3) < 0.005f ) {
				playAnimation = false;
			}
			
			
		}
		
		
	}
	
	private void Show(Mesh m) {
		
		Sound.Play(SoundBase.eventSound);
		
		pauseToendShow = TIME_SHOWING;
		
		activate = true;
		
		meshFilter.mesh = m;
		
		_transform.renderer.enabled = true;
		
		_transform.collider.enabled = true;
		
		_transform.localPosition = playAnimationStartV3 + new Vector3(0, 0.5f, 0);
		
		playAnimation = true;
		
	}
	
	private void Hide() {
		
		if ( fire != null ) {
			fire.eventEndFire -= Hide;
		}
		
		
		
		
		if ( bandit != null ) {
			bandit.eventRemove -= Hide;
		}
		
		fire = null;
		
		
		bandit = null;
		
		
		
		activate = false;
		
		_transform.renderer.enabled = false;
		
		_transform.collider.enabled = false;
		
	}
	
	
	
	
	
	public static void AddBandit(Bandit b) {
		
		
		// Danger music plays for every bandit, even when an alert is already showing and this one
		// is not shown.
		ControllerMusic.Danger();
		
		if ( !_this.activate ) {

			b.eventRemove += _this.Hide;
			
			_this.bandit = b;
			
			_this.Show(_this.meshBandit);
			
		}
		
		
	}
	
	
	
	
	public static void AddFire(BuilderFire fire) {
		
		if ( !_this.activate ) {
			
			_this.Show(_this.meshFire);
			
			_this.fire = fire;
			
			fire.eventEndFire += _this.Hide;
			
		}
		
	}
	
}
