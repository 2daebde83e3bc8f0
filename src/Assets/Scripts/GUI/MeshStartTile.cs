using UnityEngine;

/// <summary>
/// класс устанавливалки тайлов из спрайтлиста.
/// главный класс, постукрое добавив компонент в ваш префаб и сделать меш с одним тайлом,
/// можно с помощью этого компонента двигать тайлами в спрайтлисте.
/// этот класс устанавливает стартовый тайл и уничтожает себя.
/// для динамического управления исползуйте класс MeshSetTile.
/// </summary>
public class MeshStartTile : MonoBehaviour {
	
	/// <summary>
	/// в этих переменных указываете количество тайлов, 
	/// по ширине onlyTileX и по высоте onlyTileY в спрайтлисте
	/// </summary>
	public int onlyTileX;
	public int onlyTileY;
	/// <summary>
	/// номер тайла по ширине tileX и тайла в вертикали tileY
	/// </summary>
	public int tileX;
	public int tileY;
	
	void Start () {
		MeshSetTile.Moving(gameObject, onlyTileX, onlyTileY, tileX, tileY);
		Destroy(this);
	}
}
