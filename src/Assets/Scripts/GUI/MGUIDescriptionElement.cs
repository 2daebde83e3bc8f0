/*
 * Shows a mesh only while Activate keeps being called: each call adds frame time until pauseToShow
 * seconds pass, then enables the renderer and arms a two-frame countdown that Update runs down,
 * hiding the mesh and resetting the delay once the calls stop.
 */
using UnityEngine;

public class MGUIDescriptionElement : MonoBehaviour {
	
	MeshRenderer _meshRenderer;
	MeshFilter _meshFilter;
	
	bool setMesh;
	
	public float pauseToShow = 1;
	public bool scaling;
	
	int timerToHide;
	float timerToShow;
	
	Transform _transform;
	
	void Awake(){
		_meshRenderer = GetComponent<MeshRenderer>();
		_meshFilter = GetComponent<MeshFilter>();
		_transform = transform;
	}
	
	void Update(){
		if (timerToHide>0){
			Scaling();
			timerToHide--;
			if (timerToHide<=0){
				_meshRenderer.enabled = false;
				setMesh = false;
				timerToShow = 0;
			}
		}
	}
	
	void Scaling(){
		if (scaling){
			// If GetK returns 0, the scale is 50*0.2857143, about 14.3; if it returns 1, the scale
			// is the full 50.
			float k = Mathf.Lerp(0.2857143f, 1,CameraOrthographicSize._this.GetK());
			_transform.localScale = new Vector3(50, 50, 50)*k;
		}
	}
	
	public void Activate(Mesh mesh){
		// The mesh is swapped only once per showing, until a hide clears setMesh.
		if (!setMesh){
			_meshFilter.mesh = mesh;
			setMesh = true;
		}
		Activate ();
	}
	
	public void SetMesh(Mesh m){
		GetComponent<MeshFilter>().mesh = m;
	}
	
	public void Activate(){	
		if (timerToShow>=pauseToShow){
			if (timerToHide<=0){
				Scaling();
				_meshRenderer.enabled = true;
			}
			// Re-armed on every call after the delay, so the mesh stays visible until two Updates
			// pass without an Activate.
			timerToHide = 2;
		}
		else{
			timerToShow += Time.deltaTime;
		}
	}
}
