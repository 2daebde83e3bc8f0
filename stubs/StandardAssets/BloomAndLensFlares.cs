// Stand-in for the Standard Assets image effect BloomAndLensFlares (Unity's Image Effects package): nothing is
// drawn, only `enabled` is switched (ControllerSuperGrap).
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour {
}
