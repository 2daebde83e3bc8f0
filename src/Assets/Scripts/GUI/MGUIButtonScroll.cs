/*
 * A horizontal scroll knob that the user drags with the mouse. Pressing on it sets a flag. While
 * the flag holds, each frame raises eventMove and steps the knob toward the cursor's screen x,
 * clamped between startPos and startPos minus SizeScroll. The scroll level maps that span to 0
 * through 1.
 */
using UnityEngine;
using System;

public class MGUIButtonScroll : MonoBehaviour {
	

	float move;
	public float SizeScroll = 1;
	
	bool moveClick;
	
	Transform _transform;
	
	//запускается когда нажали мышь на кнопку перемотки скрола
	public event EventHandler eventMove;
	
	void Awake(){
		_transform = transform;
		startPos = _transform.localPosition.x;
	}
	
	float startPos;
	
	float dist;
	
	// Use this for initialization
	void Start () {
		// Depth from the camera's near plane, used to project the mouse ray onto the knob's plane.
		dist = Vector3.Distance(_transform.position, Camera.main.transform.position) - Camera.main.nearClipPlane;
	}
	
	// Update is called once per frame
	void Update () {
		Moving();
	}
	
	//получаем уровень позиции перемотки
	public float GetScrollLevel{ 
		get{
			// Not clamped; with startPos 2, SizeScroll 1 and x 1.5 this gives 0.5.
			return (startPos - _transform.localPosition.x)/SizeScroll;
		}
	}
	
	
	//значения от 0 до 1, допустимо вне границ
	public float SetScrollLevel{ 
		set{
			float st = value;
			if (st>1) st = 1;
			if (st<0) st = 0;
			float posX = startPos - SizeScroll*st;
			_transform.localPosition = new Vector3(posX, _transform.localPosition.y, _transform.localPosition.z);
			return;
		}
	}
	
	void OnMouseDown(){
		moveClick = true;
	}
	
	void Moving(){
		// Dragging runs only while some handler is subscribed to eventMove.
		if (moveClick && eventMove!=null){
			eventMove();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 mousePositionInWorld3d = ray.GetPoint(dist);
			Vector3 mousePositionInWorld2d = Camera.main.WorldToScreenPoint(mousePositionInWorld3d);
			
			Vector3 scrollPos = Camera.main.WorldToScreenPoint(_transform.position);
			// Step is the screen-pixel gap divided by 1000, so a 200-pixel gap moves 0.2 units per
			// frame.
			float dis = Vector3.Distance(new Vector3(mousePositionInWorld2d.x,0,0), new Vector3(scrollPos.x,0,0))/1000f;
			// A cursor to the left raises x, up to startPos.
			if (mousePositionInWorld2d.x<scrollPos.x){
				_transform.localPosition += new Vector3(dis, 0,0);
				if (_transform.localPosition.x>startPos){
					_transform.localPosition = new Vector3(startPos,
						_transform.localPosition.y,
						_transform.localPosition.z);
				}
			}
			if (mousePositionInWorld2d.x>scrollPos.x){
				_transform.localPosition -= new Vector3(dis, 0,0);
				if (transform.localPosition.x<startPos-SizeScroll){
					transform.localPosition = new Vector3(startPos-SizeScroll,
						_transform.localPosition.y,
						_transform.localPosition.z);
				}
			}

			// The drag ends only on the frame the left button is released.
			if (Input.GetMouseButtonUp(0)){
				moveClick = false;
			}
		}
	}
}
