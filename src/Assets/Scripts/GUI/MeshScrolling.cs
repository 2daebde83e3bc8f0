using UnityEngine;

public class MeshScrolling : MonoBehaviour {
	
	public int countFrameX = 1;
	public int countFrameY = 1;

	public float fps = 20;

	/// <summary>
	/// Вклчючена ли анимация на паузе.
	/// </summary>
	public bool animOnPause;
	/// <summary>
	/// Определят проигрывается ли анимация.
	/// </summary>
	public bool[] playAnimation;
	/// <summary>
	/// Стартовый фрейм анимация, то с какого фрейма будет стартоваться анимация с ключем.
	/// </summary>
	public int[] startKeysFrameX;
	public int[] startKeysFrameY;
	/// <summary>
	/// Количество фреймов анимации (обыно обязательно ставте этот параметр).
	/// если параметр не будет соответствовать действительности то это вызовет артефакты.
	/// </summary>
	public int[] countAnimKeysFrame;
	
	Vector2[] deffaultUV;
	Vector2[] frameUV;
	
	Vector2 moveX;
	Vector2 moveY;
	
	Mesh mesh;
	
	float timePause;
	
	int playedFrame;
	int currentFrameX;
	int currentFrameY;
	
	int currentKey;
	
	float fpsPause;
	
	int maxFrame;
	bool playAnimations;
	
	void Awake(){
		useGUILayout = false;
		fpsPause = 1/fps;
		mesh = GetComponent<MeshFilter>().mesh;
		_rederer = renderer;
		
		moveX = new Vector2(1f/countFrameX,0);
		moveY = new Vector2(0, -1f/countFrameY);
		
		deffaultUV = new Vector2[mesh.uv.Length];
		frameUV = new Vector2[mesh.uv.Length];

		for(int i=0; i<mesh.uv.Length; i++){
			deffaultUV[i].x = mesh.uv[i].x;
			deffaultUV[i].y = mesh.uv[i].y;
		}
	}
	
	Renderer _rederer;
	public bool Show{
		set{
			_rederer.enabled = value;
		}
	}
	
	void Start () {
		SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
		currentFrameX = startKeysFrameX[currentKey];
		currentFrameY = startKeysFrameY[currentKey];
	}

	void Update () {
		if (currentKey>=playAnimation.Length){
			playAnimations = playAnimation[0];
		}
		else{
			playAnimations = playAnimation[currentKey];
		}
		if (playAnimations){
			float sec = 0;
			if (animOnPause){
				sec = TimePause.deltaTime;
			}
			else{
				sec = Time.deltaTime;
			}
			timePause += sec;
			if (timePause>=fpsPause){
				playedFrame++;

				currentFrameX++;
				timePause = 0;
				if (currentFrameX>=countFrameX){
					currentFrameX = 0;
					currentFrameY++;
					if (currentFrameY>=countFrameY){
						currentFrameY = 0;
					}
				}
				SetFrame(currentFrameX, currentFrameY);
				
				if (currentKey>=countAnimKeysFrame.Length){
					maxFrame = countAnimKeysFrame[0];
				}
				else{
					maxFrame = countAnimKeysFrame[currentKey];
				}
				if (playedFrame>=maxFrame){
					playedFrame = 0;
					SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
					currentFrameX = startKeysFrameX[currentKey];
					currentFrameY = startKeysFrameY[currentKey];
				}
			}
		}
	}
	
	void SetFrame(int x, int y){
		for(int i=0; i<deffaultUV.Length; i++){
			frameUV[i] = deffaultUV[i] + (moveX*x + moveY*y);
		}
		mesh.uv = frameUV;
	}
	
	/// <summary>
	/// Указать ключ анимации.
	/// </summary>
	/// <value>
	/// The set current key.
	/// </value>
	public int SetCurrentKey{
		get {
			return currentKey;
		}
		set {
			if (value!=currentKey){
				if (value<startKeysFrameX.Length){
					currentKey = value;
					playedFrame = 0;
					SetFrame(startKeysFrameX[currentKey], startKeysFrameY[currentKey]);
					currentFrameX = startKeysFrameX[currentKey];
					currentFrameY = startKeysFrameY[currentKey];
				}
				else{
					Debug.Log("No is frame key");
				}
			}
		}
	}
	
	/// <summary>
	/// Получить номер текущего ключа анимации.
	/// </summary>
	/// <value>
	/// The get current key.
	/// </value>
	public int GetCurrentKey{
		get {
			return currentKey;
		}
	}
	
	/// <summary>
	/// Указать скорость анимации.
	/// </summary>
	/// <value>
	/// The set speed.
	/// </value>
	public float SetSpeed{
		set{
			fpsPause = 1/value;
		}
	}
}
