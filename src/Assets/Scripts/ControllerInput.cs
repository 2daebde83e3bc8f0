using UnityEngine;

/// <summary>
/// Мышь на карте
/// </summary>
public static class ControllerInput {
	
	private static int clearFrame = -1;
	
	/// <summary>
	/// Нажали левую кнопку мыши в этом кадре
	/// </summary>
	public static bool Push {
		get { return Input.GetMouseButtonDown(0) && clearFrame != Time.frameCount; }
	}
	
	/// <summary>
	/// Левая кнопка мыши зажата
	/// </summary>
	public static bool Pushing {
		get { return Input.GetMouseButton(0) && clearFrame != Time.frameCount; }
	}
	
	public static bool PushRightButton {
		get { return Input.GetMouseButtonDown(1) && !HelpController.blockMouseRClick; }
	}
	
	/// <summary>
	/// Курсор на карте, а не на интерфейсе
	/// </summary>
	public static bool PickOnMap {
		get { return !HelpController.blockClickOnMap && !Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition)); }
	}
	
	/// <summary>
	/// Точка земли (y = 0) под курсором
	/// </summary>
	public static Vector3 GetVector3 {
		get {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			return ray.GetPoint(-ray.origin.y / ray.direction.y);
		}
	}
	
	/// <summary>
	/// Забыть нажатие, которым открыли инструмент или закрыли панель
	/// </summary>
	public static void Clear() {
		clearFrame = Time.frameCount;
	}
	
}
