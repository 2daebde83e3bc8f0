// Stand-in for the Standard Assets image effect ScreenOverlay (Unity's Image Effects package): nothing is drawn,
// only `enabled` is switched (ControllerSuperGrap).
using UnityEngine;

public class ScreenOverlay : MonoBehaviour {
}
