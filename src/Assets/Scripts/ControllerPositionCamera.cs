/*
 * Moves the main camera so it looks toward a map point at its current height.
 */
using UnityEngine;

public class ControllerPositionCamera : MonoBehaviour {
	public static void SetPosition( VectorMap vm ) {
		Transform cameraTransform = Camera.main.transform;
		// Both axes are pulled back by height/1.4: at height 14 the camera goes to (vm.X-10, 14,
		// vm.Z-10).
		float xy = cameraTransform.position.y / 1.4f;
		cameraTransform.position = new Vector3( vm.X - xy, cameraTransform.position.y, vm.Z - xy );
	}
}
