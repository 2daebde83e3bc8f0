/*
 * Builds the floating emotion marker shown above a unit. It instantiates the prefab, swaps in the
 * mesh for the chosen emotion, places the marker 1.8 units above the unit and parents it so that
 * it follows. MoveUnit.CreateEmotion keeps the returned object and destroys it later.
 */
using UnityEngine;

public class EmotionsCreator : MonoBehaviour {

	public Mesh[] listMeshes;
	public GameObject prefEmotion;
	
	private static EmotionsCreator _this;
	
	/// <summary>
	/// Each value's position is used as an index into listMeshes, so the array must follow this
	/// order and hold at least seven meshes.
	/// </summary>
	public enum ListEmotions 
	{
		poisk,
		vnimanie,
		ploxo,
		bandit,
		xorosho,
		pogar_ptushin,
		nalog		
	}
	
	void Awake () {
		_this = this;
	}
	
	void OnDestroy () {
		_this = null;
	}
	
	public static GameObject Create (MoveUnit unit, ListEmotions emotion) 
	{ 
		GameObject co = (GameObject)Instantiate(_this.prefEmotion);
		co.GetComponent<MeshFilter>().mesh = _this.listMeshes[(int)emotion];
		co.transform.position = unit.GetTransform.position + new Vector3(0,1.8f,0);
		co.transform.parent = unit.GetTransform;
		
		return co;
	}
}
