using UnityEngine;

public class MGUINumberCollectionLine : MonoBehaviour {
	
	
	/// <summary>
	/// сам объект, его копии будут размноженны
	/// </summary>
	public GameObject number;
	/// <summary>
	/// true - размножает объект начиная слева
	/// </summary>
	public bool toLeft;
	/// <summary>
	/// true - по центру текста
	/// </summary>
	public bool textCenter;
	/// <summary>
	/// Количество размноженных объектов объекта, 
	/// определяет максимальное число разрядов
	/// </summary>
	public int length = 10;
	
	/// <summary>
	/// Растояние между копиями объектов
	/// </summary>
	public float space = 0.35f;
	
	/// <summary>
	/// Список мешей с которымим оперируем
	/// </summary>
	public Mesh[] meshNumbers;
	
	/// <summary>
	/// 0 - значит пустая строка, иначе при старте выводится случайное число
	/// </summary>
	public int numOnStart = 0;
	
	public bool startClear = false;
	
	/// <summary>
	/// стартовый сет мешей, показывает с какого фрейма начинают браться меши из meshNumbers 
	/// меш - это одинаковые по сути номера но разного цвета.
	/// таким образов в массиве будет много наборов меша по порядку начиная с 0 и на 10 элементов больше 
	/// от предыдущего, от 0 до 9 это набор мешей для первого цвета и т. д.
	/// вам нужно задать с какого меша начинать.
	/// </summary>
	public int setMeshNumbersFrame = 0;
	
	public bool inScenePosition;
	
	
	MeshFilter[] collectNumbers;
	
	Transform[] listNumbersTransform;
	
	bool activate;
	string num = string.Empty;
	
	void Awake(){
		useGUILayout = false;
		if (numOnStart!=0){
			// Int Range excludes its max, so this gives 1..99998.
			numOnStart = UnityEngine.Random.Range(1, 99999);
			SetNumber(numOnStart);
		}
		
		if (startClear){
			Clear();
		}
		
		
	}
	
	public void SetNumber(int num){
		string s = num.ToString();
		SetNumber(s);
	}
	
	public void SetNumber(string s){
		Clear();
		
		// The untruncated string is kept so SetMeshNumbersFrame can redraw it.
		num = s;

		int length = s.Length;
		// A number wider than length shows as length nines: with length 10, "12345678901" becomes
		// "9999999999".
		if (length>this.length){
			length = this.length;
			s = string.Empty;
			for(int i=0; i<this.length; i++){
				s+="9";
			}
		}
		
		if (textCenter){
			// With length 3 and space 0.35, cs is 0.35 and copies sit at -0.35, 0, 0.35.
			float cs = space*length/2 - space/2;
			for(int i=0; i<listNumbersTransform.Length; i++){
				listNumbersTransform[i].localPosition = new Vector3(-cs+space*i,0,0);
			}
		}
		
		for(int i=0; i<length; i++){
			if (i<this.length){
				int index = s[i] - '0';
				
				int next = i;
				
				if (toLeft){
					// The last character goes to copy 0.
					next = length - 1 - i;
				}
				
				collectNumbers[next].renderer.enabled = true;
				// Mesh index is 10*frame + digit, so frame 2 and digit 7 gives 27.
				collectNumbers[next].mesh = meshNumbers[10*setMeshNumbersFrame+index];
			}
			else{
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Уставить число.
	/// </summary>
	/// <param name="num">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <param name="fontFrame">
	/// A <see cref="System.Int32"/>
	/// </param>
	public void SetNumber(int num, int fontFrame){
		setMeshNumbersFrame = fontFrame;
		SetNumber(num);
	}
	
	/// <summary>
	/// Установить фрейм из которого будут браться числа для размножения.
	/// </summary>
	/// <param name="frame">
	/// A <see cref="System.Int32"/>
	/// </param>
	public void SetMeshNumbersFrame(int frame){
		setMeshNumbersFrame = frame;
		SetNumber(num);
	}
	
	/// <summary>
	/// Clear.
	/// </summary>
	public void Clear(){
		Activate();
		for(int i=0; i<length; i++){
			collectNumbers[i].renderer.enabled = false;
		}
	}
	
	void Activate(){
		// Copies are built once, then the template is destroyed.
		if (!activate){
			
			collectNumbers = new MeshFilter[length];
			Transform next, numT = number.transform;
			
			float sp = space;
			if (toLeft){
				sp *= -1;
			}

			listNumbersTransform = new Transform[length];
			
			for(int i=0; i<length; i++){
				next = ((GameObject)Instantiate(number)).transform;
				next.parent = transform;

				listNumbersTransform[i] = next;
				
				if (inScenePosition){
					next.localPosition = new Vector3(sp*i,0,-(sp*i));
				}
				else{
					next.localPosition = new Vector3(sp*i,0,0);
				}
				next.localScale = numT.localScale;
				next.localRotation = numT.localRotation;
				
				collectNumbers[i] = next.GetComponent<MeshFilter>();
			}
			
			Destroy(number);
			activate = true;
		}
	}
}
