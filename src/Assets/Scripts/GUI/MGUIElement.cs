using UnityEngine;

public class MGUIElement : MonoBehaviour {
	
	/// <summary>
	/// Покзать детей.
	/// </summary>
	public bool startShow = true;
	
	Transform _transform;
	bool showChildren = true;
	bool show = true;
	
	void Awake(){
		useGUILayout = false;
		_transform = transform;
		if (!startShow){
			ShowChildrens = startShow;
		}
	}
	
	/// <summary>
	/// Покзать детей. Чтобы не отображался только один объект отключите ->startShow.
	/// </summary>
	public bool ShowChildrens{
		get{
			return showChildren;
		}
		set{
			if (showChildren!=value){
				showChildren = value;
				Transform[] tss = GetComponentsInChildren<Transform>();
				foreach(Transform t in tss){
					if (t.renderer!=null){
						t.renderer.enabled = value;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Показать этот объект.
	/// </summary>
	public bool Show{
		get{
			return show;
		}
		set{
			if (show!=value){
				show = value;
				if (_transform.renderer!=null){
					_transform.renderer.enabled = value;
				}
			}
		}
	}
}
