/*
 * One goods icon on the screen goods panel that starts at zero scale and grows back to its prefab
 * scale after FXShow. Clicking it opens a stop-production question for its goods, or resumes a
 * stopped one and hides the stop marker.
 */
using UnityEngine;

public class PanelScreenGoodsElement : MonoBehaviour {

	public MGUINumberCollectionLine numberLine;
	public MGUIDescriptionElement description;
	public Renderer stopCreate;
	
	private MGUIButton button;
	private float size = 0;
	private Transform _transform;
	private bool fxShow = false;
	private float fxShowing = 0.0f;
	private Vector3 startPosition;
	private Goods goods;

	void Awake() {
		useGUILayout = false;
		_transform = this.transform;
		startPosition = _transform.localPosition;
		button = GetComponent<MGUIButton>();
		button.eventPickingOfButton += OnElement;
		button.eventPushOnButton += Click;
	}

	void Start () {
		// The prefab scale is read before zeroing; it is the size the grow effect ends at.
		size = _transform.localScale.x;
		_transform.localScale = Vector3.zero;
	}
	
	void OnElement(MGUIButton b, float f) {
		description.Activate();
	}

	void Click(MGUIButton b) {
		if ( ! ControllerTrading.IsStopCreateGoods( goods ) ) {
			// Passes this element so the question panel can refer back to it.
			PanelQuestionStopGoods.LoadPanel( goods, this );
		} else {
			ControllerTrading.ResumeCreateGoods( goods );
			stopCreate.enabled = false;
		}
	}

	public void SetDescription( Mesh m ) {
		description.SetMesh( m );
	}

	void Update() {
		if ( fxShow ) {
			// Grows by 2 units per second, so a scale of 0.5 is reached in 0.25 seconds.
			fxShowing += Time.deltaTime * 2.0f;
			if ( fxShowing >= size ) {
				fxShowing = size;
				fxShow = false;
			}
			_transform.localScale = new Vector3( fxShowing, fxShowing, fxShowing );
		}
	}

	public void SetMeshGoods( Mesh mesh ) {
		GetComponent<MeshFilter>().mesh = mesh;
	}

	public void SetGoods(Goods g) {
		this.goods = g;
	}

	public void FXShow() {
		fxShow = true;
		fxShowing = 0;
	}

	/// <summary>
	/// Ten ids per column: id 13 gives an x offset of 0.07 and a y offset of 0.21, and id 25 gives
	/// 0.14 and 0.35; ids from 30 keep stacking down the third column.
	/// </summary>
	public void SetPosition( int id ) {
		float _x = 0;
		if ( id >= 10 && id < 20 ) {
			id -= 10;
			_x = 0.07f;
		}
		if ( id >= 20 ) {
			id -= 20;
			_x = 0.14f;
		}
		_transform.localPosition = startPosition - new Vector3( _x, 0.07f * id, 0);
	}
	
	public void SetAmountGoods(int amount) {
		numberLine.SetNumber(amount);
	}

}
