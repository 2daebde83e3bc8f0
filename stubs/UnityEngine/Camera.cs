// Stand-in for the Unity engine (headless, no drawing): the orthographic Camera and its screen/world mapping.
namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

		// The first enabled live camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (Camera c in Engine.s_Cameras)
					if (!c.m_Destroyed && c.enabled && c.gameObject.IsLive && c.gameObject.m_Tag == "MainCamera") return c;
				return null;
			}
		}

		internal override void CopyEngineState(Component source) {
			base.CopyEngineState(source);
			Camera c = (Camera)source;
			orthographicSize = c.orthographicSize;
			nearClipPlane = c.nearClipPlane;
		}

		// Screen (0,0) is bottom left, (Screen.width, Screen.height) top right; z is the distance along forward.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float halfHeight = orthographicSize, halfWidth = halfHeight * aspect;
			float u = (position.x / Screen.width * 2f - 1f) * halfWidth;
			float v = (position.y / Screen.height * 2f - 1f) * halfHeight;
			Transform t = transform;
			return t.position + t.rotation * new Vector3(u, v, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			float halfHeight = orthographicSize, halfWidth = halfHeight * aspect;
			Transform t = transform;
			Vector3 d = Quaternion.Inverse(t.rotation) * (position - t.position);
			return new Vector3((d.x / halfWidth + 1f) * 0.5f * Screen.width, (d.y / halfHeight + 1f) * 0.5f * Screen.height, d.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(origin, transform.rotation * Vector3.forward);
		}
	}
}
