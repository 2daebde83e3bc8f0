/*
 * Base for building info panels. SetBuilding spawns a pointer marker at the building, and
 * CloseDefault destroys it. Clear blocks every button, hides element children, number lines and
 * goods icons, and empties the message lines. AddPrevents then fills text lines one after another
 * with a mesh for each problem the building reports. For a factory missing goods, it also fills
 * goods icons starting at index 3.
 */
using UnityEngine;

public class PanelBuilding : MGUIPanel {

	public Mesh[] textMessage;
	
	public Transform[] textLine;
	
	public MGUINumberCollectionLine[] numbers ;
	public PanelIcoGoodsCollect[] icons;
	
	public GameObject prefPointer;
	
	
	
	private GameObject pointer;
	
	/// <summary>
	/// Next free text line; reset to 0 by ClearLinesPevent and advanced by AddPrevent.
	/// </summary>
	private int line = 0;
	
	protected override void Start ( ) {
		
		
		
		base.Start();
		
		
	}
	
	protected virtual void SetBuilding(BaseBuilding b) {
		
		pointer = (GameObject)Instantiate(prefPointer);
		
		pointer.transform.position = b.GetTransform.position;
	}
	
	protected void Clear() {
		
		ClearLinesPevent();
		
		foreach (MGUIButton button in buttons) {
			button.BlockButton = true;
		}
		foreach (MGUIElement element in elements) {
			element.ShowChildrens = false;
		}
		foreach (MGUINumberCollectionLine _number in numbers) {
			_number.Clear();
		}
		
		foreach (PanelIcoGoodsCollect icon in icons) {
			icon.Show = false;
		}
		
		
	}
	
	
	
	
	
	protected void ClearLinesPevent() {
		
		foreach (Transform t in textLine) {
			t.renderer.enabled = false;
		}
		
		line = 0;
		
	}
	
	protected virtual void DoChickPointDefault(MGUIButton button) {
		
		button.ChickPoint = !button.ChickPoint;
		
	}
	
	private void AddPrevent(int idMesh) {
		
		textLine[line].renderer.enabled = true;
		textLine[line].GetComponent<MeshFilter>().mesh = textMessage[idMesh];
		line ++;
		
	}
	
	
	protected void AddPrevents(BaseBuilding building) {
		
		// Message meshes depend on class: for factories noGoods uses 1, noJobs 0, fullWarehouse 2,
		// NoRoad 3 and noPathToWarehouse 4; for infrastructure noJobs uses 0 and NoRoad 1.
		if ( building.buildingClass == BuildingClass.Factory ) {
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.noGoods) ) {
				AddPrevent(1);
				
				BaseFactory bf = (building as BaseFactory);
				
				
				if ( bf != null ) {
					
					
					int amountNo = 0;
					
					foreach (Goods g in bf.GetListNoGoods) {
						
						// Each missing good takes the next icon after the first three, so two
						// missing goods fill icons 3 and 4.
						icons[3+amountNo++].SetGoods(g);
						
					}
					
				}
				
				
			}
			
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.noJobs) ) {
				
				AddPrevent(0);
				
			}
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.fullWarehouse) ) {
				
				AddPrevent(2);
				
			}
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.NoRoad) ) {
				
				AddPrevent(3);
				
			}
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.noPathToWarehouse) ) {
				
				AddPrevent(4);
				
			}
			
		}
		
		if ( building.buildingClass == BuildingClass.Infrastructure ) {
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.noJobs) ) {
				
				AddPrevent(0);
				
			}
			
			if ( building.prevents.Contains(BaseBuilding.Prevents.NoRoad) ) {
				
				AddPrevent(1);
				
			}
			
			
		}
		
	}
	
	protected override void CloseDefault (MGUIButton button)
	{
		
		if ( pointer != null ) {
			Destroy(pointer);
		}
		
		base.CloseDefault (button);
	}
	
}
