using System;
using System.Linq;
using UnityEngine;

namespace Example {
	// Building blocks for the scene builders: what the scenes and prefabs held, with blank art.
	public static class Kit {
		public const float PANEL_Z = 9f;
		public const float HUD_Z = 10f;

		static Mesh[] digits;

		public static GameObject Obj(string name, Transform parent, Vector3 localPosition) {
			GameObject go = new GameObject(name);
			if (parent != null) {
				go.transform.parent = parent;
				go.transform.localPosition = localPosition;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
			} else {
				go.transform.position = localPosition;
			}
			return go;
		}

		// a point on the camera's HUD plane (camera-local x, y)
		public static Vector3 At(float x, float y) {
			return new Vector3(x, y, HUD_Z);
		}

		public static T Add<T>(string name, Transform parent, Vector3 localPosition) where T : Component {
			return Obj(name, parent, localPosition).AddComponent<T>();
		}

		// a blank mesh of one quad; the uv are what MeshScrolling and MeshSetTile move
		public static Mesh Mesh(string name) {
			Mesh m = new Mesh();
			m.name = name;
			m.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
			return m;
		}

		public static Mesh[] Meshes(string name, int count) {
			Mesh[] list = new Mesh[count];
			for (int i = 0; i < count; i++) {
				list[i] = Mesh(name + i);
			}
			return list;
		}

		public static Texture Texture(string name) {
			Texture2D t = new Texture2D(4, 4);
			t.name = name;
			return t;
		}

		public static AudioClip Clip(string name) {
			return new AudioClip(name, 10f);
		}

		// MeshFilter with a blank mesh and a MeshRenderer with its own material
		public static Renderer Visual(GameObject go, bool enabled) {
			if (go.GetComponent<MeshFilter>() == null) {
				go.AddComponent<MeshFilter>().sharedMesh = Mesh(go.name);
			}
			MeshRenderer r = go.AddComponent<MeshRenderer>();
			r.sharedMaterial = new Material();
			r.enabled = enabled;
			return r;
		}

		public static Renderer Visual(string name, Transform parent, Vector3 localPosition, bool enabled) {
			return Visual(Obj(name, parent, localPosition), enabled);
		}

		// a visual with a component of the game's on it (a description, an animation, a line...)
		public static T Visual<T>(string name, Transform parent, Vector3 localPosition, bool enabled) where T : Component {
			return Visual(name, parent, localPosition, enabled).gameObject.AddComponent<T>();
		}

		public static Renderer[] Visuals(string name, Transform parent, Vector3 localPosition, int count, bool enabled) {
			Renderer[] list = new Renderer[count];
			for (int i = 0; i < count; i++) {
				list[i] = Visual(name + i, parent, localPosition + new Vector3(0.1f * i, 0f, 0f), enabled);
			}
			return list;
		}

		// a GUI button: a visible quad with a box collider for the mouse
		public static T Button<T>(string name, Transform parent, Vector3 localPosition, int id) where T : MGUIButton {
			GameObject go = Obj(name, parent, localPosition);
			Visual(go, true);
			go.AddComponent<BoxCollider>();
			T b = go.AddComponent<T>();
			b.ButtonID = id;
			return b;
		}

		public static MGUIButton Button(string name, Transform parent, Vector3 localPosition, int id) {
			return Button<MGUIButton>(name, parent, localPosition, id);
		}

		// named buttons from `start` on, `step` apart, ButtonID = index
		public static MGUIButton[] Buttons(Transform parent, Vector3 start, Vector3 step, params string[] names) {
			MGUIButton[] list = new MGUIButton[names.Length];
			for (int i = 0; i < names.Length; i++) {
				list[i] = Button(names[i], parent, start + step * i, i);
			}
			return list;
		}

		// buttons name0..name<count-1> in a row, 1.5 apart
		public static MGUIButton[] Buttons(string name, Transform parent, Vector3 localPosition, int count) {
			return Buttons(parent, localPosition, new Vector3(1.5f, 0f, 0f), Enumerable.Range(0, count).Select(i => name + i).ToArray());
		}

		// the digit meshes "0".."9", `colours` times (colour 1 = red)
		public static Mesh[] Digits(int colours) {
			if (digits == null) {
				digits = new Mesh[10];
				for (int i = 0; i < 10; i++) {
					digits[i] = Mesh(i.ToString());
				}
			}
			Mesh[] list = new Mesh[10 * colours];
			for (int i = 0; i < list.Length; i++) {
				list[i] = digits[i % 10];
			}
			return list;
		}

		// a number line with its digit template child
		public static MGUINumberCollectionLine Number(string name, Transform parent, Vector3 localPosition, int colours) {
			GameObject go = Obj(name, parent, localPosition);
			GameObject digit = Obj("number", go.transform, Vector3.zero);
			Visual(digit, false);
			MGUINumberCollectionLine line = go.AddComponent<MGUINumberCollectionLine>();
			line.number = digit;
			line.meshNumbers = Digits(colours);
			line.startClear = true;
			line.length = 6;
			return line;
		}

		public static TextMesh Text(string name, Transform parent, Vector3 localPosition) {
			GameObject go = Obj(name, parent, localPosition);
			Visual(go, true);
			return go.AddComponent<TextMesh>();
		}

		// ControllerSound on the object with its 13 clips, named after SoundBase
		public static void Sounds(GameObject go) {
			go.AddComponent<ControllerSound>().soundBase = Array.ConvertAll(Enum.GetNames(typeof(SoundBase)), Clip);
		}

		// the main camera: orthographic, looking down at 45 degrees from the south-west
		public static Camera MainCamera(Vector3 position, float size) {
			GameObject go = Obj("Main Camera", null, position);
			go.tag = "MainCamera";
			go.transform.eulerAngles = new Vector3(45f, 45f, 0f);
			Camera cam = go.AddComponent<Camera>();
			cam.orthographicSize = size;
			return cam;
		}

		// the fade plane in front of the camera
		public static ScreenFade Fade(Camera cam, bool startFade) {
			GameObject go = Obj("ScreenFade", cam.transform, new Vector3(0f, 0f, 1f));
			Visual(go, false);
			ScreenFade sf = go.AddComponent<ScreenFade>();
			sf.startFade = startFade;
			return sf;
		}

		// a prefab: a template root that never runs; only its copies do
		public static GameObject Prefab(string name, Action<GameObject> build) {
			Engine.BeginPrefab();
			GameObject go = new GameObject(name);
			go.transform.localPosition = new Vector3(0f, 0f, PANEL_Z);
			build(go);
			Engine.EndPrefab();
			return go;
		}
	}
}
