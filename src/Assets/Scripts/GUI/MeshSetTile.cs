using UnityEngine;

/// <summary>
/// анимация с помощью спрайтлиста.
/// главный класс, постукрое добавив компонент в ваш префаб и сделать меш с одним тайлом,
/// можно с помощью этого компонента двигать тайлами в спрайтлисте.
/// то есть выбирая тайл и исползуя метод Moving из этого класса, вы можете по 
/// номерам выбирать нужный тайл.
/// </summary>
public class MeshSetTile {
	
	/// <summary>
	/// Конструктор класса.
	/// В качестве первого параметра ставите ваш префаб,
	/// вторым countFrameX - количество тайлов по ширине в спрайтлисте,
	/// третьим countFrameY - количество тайлов по высоте 
	/// </summary>
	public MeshSetTile(GameObject go, int countFrameX, int countFrameY){
		mesh = go.GetComponentInChildren<MeshFilter>().mesh;

		moveX = new Vector2(1f/countFrameX, 0);
		moveY = new Vector2(0, -1f/countFrameY);
		
		deffaultUV = new Vector2[mesh.uv.Length];
		
		for(int i=0; i<mesh.uv.Length; i++){
			deffaultUV[i] = mesh.uv[i];
		}
	}
	
	Mesh mesh;
	Vector2 moveX;
	Vector2 moveY;
	Vector2[] deffaultUV;
	
	/// <summary>
	/// Задать данный тайл для ячейки спрайтлиста.
	/// </summary>
	public void SetTile(int setInTileX, int setInTileY){
		Vector2[] frameUV = new Vector2[deffaultUV.Length];
		for(int i=0; i<mesh.uv.Length; i++){
			frameUV[i] = deffaultUV[i] + (moveX*setInTileX + moveY*setInTileY);
		}
		mesh.uv = frameUV;
	}
	
	/// <summary>
	/// Задать тайл из спрайтлиста префабу.
	/// </summary>
	public static void Moving(GameObject go, int countFrameX, int countFrameY, int setInTileX, int setInTileY){
		Moving(go.GetComponentInChildren<MeshFilter>().mesh, countFrameX, countFrameY, setInTileX, setInTileY);
	}
	
	/// <summary>
	/// Задать тайл из спрайтлиста мешу.
	/// </summary>
	public static void Moving(Mesh mesh, int countFrameX, int countFrameY, int setInTileX, int setInTileY){
		Vector2 moveX = new Vector2(1f/countFrameX, 0);
		Vector2 moveY = new Vector2(0, -1f/countFrameY);
		
		Vector2[] frameUV = new Vector2[mesh.uv.Length];
		for(int i=0; i<mesh.uv.Length; i++){
			frameUV[i] = mesh.uv[i] + (moveX*setInTileX + moveY*setInTileY);
		}
		mesh.uv = frameUV;
	}
	
}
