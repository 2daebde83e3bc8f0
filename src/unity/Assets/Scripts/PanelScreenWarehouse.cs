/*
 * Lists warehouse goods on screen with one element per goods type, stored in a 22-slot array
 * indexed by the Goods enum value. SetAmountGoods creates an element the first time a type
 * appears, while UpdateAmountGoods only updates existing ones. Elements are laid out in enum
 * order, each getting the next position index, so empty types leave no gaps. SetWarehouseCapacity
 * lights a share of the capacity bubbles.
 */
using UnityEngine;

public class PanelScreenWarehouse : MonoBehaviour {

	public GameObject prefElement;
	
	public Mesh[] meshGoods;
	public Mesh[] meshDescription;
	
	public MeshRenderer[] warehouseCapacityRenderer;
	
	
	private PanelScreenGoodsElement[] listElements = new PanelScreenGoodsElement[22];
	
	
	public static PanelScreenWarehouse _this;
	
	void Awake() {
		
		_this = this;
		
	}
	
	void OnDestroy() {
		
		_this = null;
		
	}
	
	public void UpdateAllElements() {
		UpdateAllPosition();
	}
	
	public void SetWarehouseCapacity(float procent) {
		
		procent = procent/100;
		
		
		// A percent from 0 to 100 becomes a count of bubbles: with 10 bubbles, 47 percent gives
		// round(4.7) = 5. Counts above the bubble total are capped below.
		int countActivateBuble = Mathf.RoundToInt(warehouseCapacityRenderer.Length * procent);
				
		if ( countActivateBuble > warehouseCapacityRenderer.Length ) {
			countActivateBuble = warehouseCapacityRenderer.Length;
		}
		
		
		for ( int i=0; i<warehouseCapacityRenderer.Length; i++ ) {
			
			warehouseCapacityRenderer[i].enabled = i < countActivateBuble ? true : false;
			
		}
		
		
		
	}
	
	public void SetAmountGoods(Goods goods, int amount)	{
		
		if ( listElements[(int)goods] != null ) {
			
			listElements[(int)goods].SetAmountGoods(amount);
		
		}else {
			
			AddElement(goods, amount);
			
		}
		
	}
	
	public void UpdateAmountGoods(Goods goods, int amount) {
		
		if ( listElements[(int)goods] != null ) {
			
			listElements[(int)goods].SetAmountGoods(amount);
		
		}
		
	}
	
	
	private void AddElement(Goods goods, int amount) {
		
		
		if ( listElements[(int)goods] == null ) {
			
			
			Transform elementTransform = ( (GameObject) Instantiate(prefElement) ).transform;
			Transform prefTransform = prefElement.transform;
			
			elementTransform.parent = transform;
			elementTransform.localRotation = prefTransform.localRotation;
			elementTransform.localScale = prefTransform.localScale;
			
			PanelScreenGoodsElement psge = elementTransform.GetComponent<PanelScreenGoodsElement>();
		
			listElements[(int)goods] = psge;
			
			psge.SetMeshGoods(meshGoods[(int)goods]);
			psge.SetDescription(meshDescription[(int)goods]);
			psge.SetAmountGoods(amount);
			psge.SetGoods(goods);
			
			psge.FXShow();
			
		}
		
		// Every addition reflows all elements, since a new type can land between existing ones.
		UpdateAllPosition();
		
	}
	
	
	
	
	
	private void UpdateAllPosition() {

		
		int id = 0;
		
		for (int i=0; i<listElements.Length; i++ ) {
			
			if ( listElements[i] != null ) {
				
				listElements[i].SetPosition(id);
				
				id++;
			}
			
		}
		
		
		
	}
	
	
}
