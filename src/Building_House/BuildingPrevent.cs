/*
 * Pulsing marker for a place where residents are blocked. Activate shows its renderer and starts
 * the pulse, and Deactivate hides it; calling either one twice in a row has no extra effect.
 */
using UnityEngine;

/// <summary>
/// Этот класс для того чтоб в том месте где что-то заблокировло жителей
/// был свето-частицы - зеленый флаг
/// </summary>
public class BuildingPrevent : MonoBehaviour {

    private Transform _transform;
    private float scale = 0;
    private bool activate;

    private void Awake() {
        useGUILayout = false;
        _transform = transform;
    }

    private void Update() {
        
        if (activate) {
            // Scale rises by 5 per second. This grows x and y from 10 to 11 over the first 0.2 s,
            // shrinks them back to 10 over the next 0.2 s, and then restarts; z stays at 10.
            scale += Time.deltaTime * 5;
            if (scale <= 1) {
                _transform.localScale = new Vector3(10 + scale, 10 + scale, 10);
            } else {
                _transform.localScale = new Vector3(11 - (scale - 1), 11 - (scale - 1), 10);
                if (scale > 2)
                    scale = 0;
            }
        }
        
    }

    public void Activate() {
        if (!activate) {            
            _transform.renderer.enabled = true;
            activate = true;
        }
    }

    public void Deactivate() {
        if (activate) {            
            _transform.renderer.enabled = false;
            activate = false;
        }
    }
}
