/*
 * Goods icon that stays hidden until SetGoods. SetGoods picks the icon mesh by the goods' enum
 * value, shows it and unblocks its button. Picking the button shows the description mesh for the
 * same goods.
 */
using UnityEngine;

public class PanelIcoGoodsCollect : MonoBehaviour {

    public Mesh[] meshGoods;
    public Mesh[] meshDescription;

    public MGUIDescriptionElement description;

    private MGUIButton button;
    private MeshFilter meshF;
	private Goods ticGoods;

    private void Awake() {
        useGUILayout = false;
        meshF = gameObject.GetComponent<MeshFilter>();
        transform.renderer.enabled = false;
        
        button = GetComponent<MGUIButton>();
        button.eventPickingOfButton += OnElement;
    }

    private void OnElement(MGUIButton b, float f) {
        description.Activate(meshDescription[(int)ticGoods]);
    }

    public void SetGoods(Goods goods) {
    	ticGoods = goods;
        meshF.mesh = meshGoods[(int)goods];
        Show = true;
        button.BlockButton = false;
    }

    public bool Show {
        set { transform.renderer.enabled = value; }
    }
    
}
