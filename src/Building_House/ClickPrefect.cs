/*
 * Demolishes a building after repeated clicks while a prefect stands within 30 units. ClickOn
 * works through the one static instance and counts clicks on the same building, showing a panel
 * whose bar shrinks toward 1 - clicks/10; the tenth click calls FireInspection(null) with sound
 * and smoke. Update hides the panel and resets the count after one second without clicks.
 */
using UnityEngine;

public class ClickPrefect : MonoBehaviour {

    //обработка нажатия на здание в радиусе префекта для уничтожения

    private static ClickPrefect _this;
    /// <summary>
    /// Seconds left before the panel hides; each click sets it back to 1.
    /// </summary>
    private float timerShow;

    public Renderer[] panel;
    public Transform line;

    private Camera cam;
    private Transform _transform;
    private int countClick;
    private BaseBuilding building;
    private Vector3 buildingPosition;

    private void Awake() {
        _this = this;
    }

    private void OnDestroy() {
        _this = null;
    }
    
    private void Start() {        
        _transform = transform;
        cam = Camera.main;
    }

    private void Update() {
        if (building != null && timerShow > 0) {
            timerShow -= Time.deltaTime;
            if (timerShow < 0) {
                Show = false;
                countClick = 0;
            }
            UpdatePosition();

            float procent = countClick / 10f;
            // The bar eases toward its target each frame, e.g. toward 0.6 after 4 clicks.
            line.localScale = new Vector3(1, Mathf.Lerp(line.localScale.y, 1 - procent, Time.deltaTime), 1);
        }
    }

    private void UpdatePosition() {
        // Shifts the building position 3 units along +z, projects it to the screen and places the
        // panel 25 units along the camera ray through that point.
        Ray ray = cam.ScreenPointToRay(cam.WorldToScreenPoint(buildingPosition - new Vector3(0, 0, -3)));
        _transform.position = ray.GetPoint(25);
    }

    private bool Show {
        set {
            foreach (Renderer r in panel)
                r.enabled = value;
            if (!value)
                line.localScale = new Vector3(1, 1, 1);
            else
                UpdatePosition();
        }
    }

    public static void ClickOn(BaseBuilding b) {
        if (BuildingPrefect.IsPrefectInRadios(b.GetTransform.position, 30f)) {
            Sound.Play(SoundBase.click);
            
            _this.timerShow = 1f;
            // Clicking a different building restarts the count and the bar.
            if (_this.building != b) {
                _this.line.localScale = new Vector3(1, 1, 1);
                _this.countClick = 0;
                _this.building = b;
                _this.buildingPosition = b.GetTransform.position;
            }
            _this.Show = true;
            if (++_this.countClick >= 10) {
                _this.Show = false;
                _this.countClick = 0;
                //убрать с карты здание
                _this.building.FireInspection(null);

                Sound.Play(SoundBase.delBuilding);
                Instantiate(ControllerFX._this.fxBuildingDeleteSmoke, _this.building.GetTransform.position + new Vector3(-1f, 3, -1f), new Quaternion());                
                _this.building = null;
            }
        } else {
            PanelAttention.LoadPanel(PanelAttention.Attention.notPrefect);
        }
    }

}
