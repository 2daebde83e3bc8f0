/*
 * Runs a step-by-step tutorial. On Start it takes the step list from HelpElements and activates
 * the steps in order; each NextElement call activates the next step, and the controller destroys
 * itself after the last one. Static flags and the static _this let other code ask whether help is
 * running and which clicks are restricted, and OnDestroy resets them. Skipping deactivates the
 * current step, removes HelpElements and destroys the controller. When PlayFX is called, the text
 * block briefly stretches vertically as feedback.
 */
using UnityEngine;

public class HelpController : MonoBehaviour
{
	public MeshFilter text;
	public MGUIButton butNext;
	public MGUIButton skipHelp;
	public HelpArrow arrow;
	public Renderer waitingFx;
	public Renderer[] guiElements;
	public static bool blockClickOnMap;
	public static bool blockMouseRClick;
	
	public bool blockClickInBuilding;
	public BuildingClass classClickInBuilding;
	
	public Transform textBlock;
	
	private int idElement;
	
	/// <summary>
	/// This flag is static so that Activate() and the static queries can read it without an
	/// instance. Awake sets it, and skipping, finishing or destroying clears it.
	/// </summary>
	private static bool activate;
	private MGUIButton clickOnlyInButton;
	
	private HelpElement[] elements;
	
	private bool playScaling;
	private float scaling;
	private static HelpController _this;
	
	// инициализация.
	void Awake ()
	{
		_this = this;
		activate = true;
	}
	
	void OnDestroy ()
	{
		_this = null;
		
		activate = false;
		allBlock = false;
		
		blockClickOnMap = false;
		blockMouseRClick = false;
	}
	public static bool allBlock = false; // блокировка взаимодействия с интерфейсом
	
	void Start ()
	{
		skipHelp.eventPushOnButton += SkipHelp;
		
		if (HelpElements._this != null)
        {
			elements = HelpElements._this.elements;
			
			NextElement();
		}else
        {
			// With no step list available, the tutorial removes itself.
			Destroy(gameObject);
		}
	}
	
	void SkipHelp (MGUIButton b)
	{
		if (activate)
        {
			// idElement already points past the active step, so the active one is idElement - 1.
			// At 0, no step has been activated yet.
			if (idElement - 1 >= 0)
            {
				elements[idElement - 1].Deactivate();
			}
			HelpElements.Remove();
			activate = false;
			Destroy(gameObject);
		}
	}
	
	public static void Skip ()
	{
		// Null is passed because SkipHelp does not use its button argument. This call needs a live
		// controller in _this.
		_this.SkipHelp(null);
	}
	
	void Update ()
	{
		if (playScaling)
        {
			// The stretch grows at 2 per second on the pause-aware clock until it passes 0.15 and
			// then shrinks back to 0, so the text's Y scale peaks near 1.15.
			scaling += TimePause.deltaTime * 2;
			if (scaling > 0.15f) playScaling = false;
			textBlock.localScale = new Vector3(1, 1 + scaling, 1);
		}else
        {
			if (scaling > 0)
            {
				scaling -= TimePause.deltaTime * 2;
				if (scaling < 0) scaling = 0;
				textBlock.localScale = new Vector3(1, 1 + scaling, 1);
			}
		}
	}
	
	public bool Show
	{
		set
		{
			foreach (Renderer r in guiElements)
            {
				r.enabled = value;
			}
			// Hiding the panel also blocks both buttons, so they can't be pressed while hidden.
			skipHelp.BlockButton = !value;
			butNext.BlockButton = !value;
		}
	}
	
	public bool WaitingFx
	{
		set
		{
			waitingFx.enabled = value;
		}
	}
	
	public bool ShowButNext
	{
		set
		{
			butNext.BlockButton = !value;
		}
	}
	
	public void SetTextMesh (Mesh m, Material mat)
	{
		if (m != null)
        {
			text.mesh = m;
			text.renderer.material = mat;
		}
	}
	
	public void NextElement ()
	{
		if (idElement < elements.Length)
        {
			// Post-increment activates the step at the current index and then advances, so after
			// step 0 starts, idElement is 1.
			elements[idElement ++].Activate(this);
		}else
        {
			activate = false;
			Destroy(gameObject);
		}
	}
	
	public void SetClickOnlyInButton (MGUIButton button)
	{
		clickOnlyInButton = button;
	}
	
	public static MGUIButton GetClickOnlyInButton
	{
		get{ return _this.clickOnlyInButton; }
	}
	
	public void PlayFX () // проигрывание эффекта при нажатии кнопки next, эффект - мерцание.
	{
		Sound.Play(SoundBase.Ding);
		playScaling = true;
	}
	
	// статичные методы
	public static bool Activate ()
	{
		return activate;
	}
	
	public static bool IsBlockClickInBuilding ()
	{
		// These checks make the query return its default when no tutorial is running or the
		// controller is gone.
		if (_this != null && activate)
        {
			if (_this.blockClickInBuilding)
            {
				return true;
			}
		}
		return false;
	}
	
	public static BuildingClass GetClickInBuildClass ()
	{
		if (_this != null && activate)
        {
			return _this.classClickInBuilding;
		}
		return BuildingClass.None;
	}
}
