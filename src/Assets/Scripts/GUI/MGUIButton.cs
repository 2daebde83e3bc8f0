using UnityEngine;

public class MGUIButton : MonoBehaviour {
	
	/// <summary>
	/// Номер кнопки в панели.
	/// </summary>
	public int ButtonID;
	/// <summary>
	/// Тэг кнопки, "Menu" - кнопка меню, доступна и во время обучения.
	/// </summary>
	public string myTag;
	public bool blockButton;
	/// <summary>
	/// Галочка кнопки.
	/// </summary>
	public Renderer chickPoint;
	/// <summary>
	/// Цвет заблокированной кнопки.
	/// </summary>
	public Color colorBlock = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	
	//нажали на кнопку
	public event EventHandlerMGUIButton eventPushOnButton;
	//курсор зашёл на кнопку
	public event EventHandlerMGUIButton eventCursorOnButton;
	//курсор ушёл с кнопки
	public event EventHandlerMGUIButton eventCursorOutButton;
	//курсор на кнопке, каждый кадр (время на кнопке)
	public event EventHandlerMGUIButtonFloat eventPickingOfButton;
	
	bool chick;
	float timePicking;
	Color colorDefault;
	
	protected virtual void Awake(){
		useGUILayout = false;
		if (renderer!=null){
			colorDefault = renderer.material.color;
		}
		BlockButton = blockButton;
	}
	
	protected virtual void Update(){
	}
	
	void OnMouseEnter(){
		timePicking = 0;
		if (!blockButton && eventCursorOnButton!=null){
			eventCursorOnButton(this);
		}
	}
	
	void OnMouseOver(){
		timePicking += Time.deltaTime;
		if (!blockButton && eventPickingOfButton!=null){
			eventPickingOfButton(this, timePicking);
		}
	}
	
	void OnMouseExit(){
		if (!blockButton && eventCursorOutButton!=null){
			eventCursorOutButton(this);
		}
	}
	
	void OnMouseDown(){
		if (blockButton){
			return;
		}
		if (myTag!="Menu"){
			if (HelpController.allBlock){
				return;
			}
			if (HelpController.Activate() && HelpController.GetClickOnlyInButton!=null && HelpController.GetClickOnlyInButton!=this){
				return;
			}
		}
		Sound.Play(SoundBase.click);
		if (eventPushOnButton!=null){
			eventPushOnButton(this);
		}
		HelpElement.Events(this);
	}
	
	/// <summary>
	/// Заблокированная кнопка ни на что не отвечает и темнеет.
	/// </summary>
	public bool BlockButton{
		get{
			return blockButton;
		}
		set{
			blockButton = value;
			if (renderer!=null){
				renderer.material.color = value ? colorBlock : colorDefault;
			}
		}
	}
	
	/// <summary>
	/// Галочка на кнопке.
	/// </summary>
	public bool ChickPoint{
		get{
			return chick;
		}
		set{
			chick = value;
			if (chickPoint!=null){
				chickPoint.enabled = value;
			}
		}
	}
	
	public void SetMesh(Mesh m){
		GetComponent<MeshFilter>().mesh = m;
	}
}
