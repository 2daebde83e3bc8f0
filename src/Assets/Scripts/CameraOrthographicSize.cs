using UnityEngine;

/// <summary>
/// Шаги приближения камеры
/// </summary>
public class CameraOrthographicSize : MonoBehaviour {
	
	private const float SPEED = 5f;
	
	public static CameraOrthographicSize _this;
	
	public float[] sizes; // от ближнего к дальнему
	public int idOrthographicSize;
	
	private Camera cam;
	
	void Awake() {
		useGUILayout = false;
		_this = this;
		cam = GetComponent<Camera>();
		FastUpdateScale(idOrthographicSize);
	}
	
	void OnDestroy() {
		_this = null;
	}
	
	void Update() {
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, sizes[idOrthographicSize], SPEED * TimePause.deltaTime);
	}
	
	public int IDOrthographicSize {
		get { return idOrthographicSize; }
		set { idOrthographicSize = value; }
	}
	
	public int Length { get { return sizes.Length; } }
	
	public int GetID { get { return idOrthographicSize; } }
	
	/// <summary>
	/// Сразу поставить шаг (при загрузке); кнопки зума блокируются по новому шагу
	/// </summary>
	public void FastUpdateScale(int id) {
		idOrthographicSize = id;
		cam.orthographicSize = sizes[id];
		MenuButtons.UpdateBlockButton();
	}
	
	/// <summary>
	/// 0 - самый ближний, 1 - самый дальний
	/// </summary>
	public float GetK() {
		return (cam.orthographicSize - sizes[0]) / (sizes[sizes.Length - 1] - sizes[0]);
	}
	
}
