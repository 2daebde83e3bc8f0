// Stand-in for the Unity engine (headless, no drawing): Engine, the host's side (not Unity's API) - frame loop, scenes, input, logs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Camera> s_Cameras = new List<Camera>();
		internal static readonly List<Collider> s_Colliders = new List<Collider>();
		internal static bool s_PrefabMode;
		// While a scene builder runs, Awake waits until the whole scene is built, as when Unity loads a scene.
		internal static bool s_SceneBuilding;

		struct PendingDestroy {
			public Object Target;
			public double Due;
		}

		static readonly List<PendingDestroy> s_Pending = new List<PendingDestroy>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>(StringComparer.Ordinal);
		static GameObject s_Hovered, s_Pressed;
		static bool s_Dirty;

		// Unscaled seconds one frame lasts.
		public static float FrameTime { get; } = 0.05f;
		public static bool HasQuit { get; private set; }

		// Debug.Log lines, OpenURL addresses, unknown scenes and script exceptions, in order.
		public static readonly List<string> Log = new List<string>();
		// Clip names of every AudioSource.Play / PlayOneShot.
		public static readonly List<string> SoundsPlayed = new List<string>();
		// Texts drawn by the GUI in the last OnGUI phase.
		public static readonly List<string> GuiTexts = new List<string>();
		// Exceptions thrown by script messages (logged and passed over, as Unity does).
		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static IEnumerable<GameObject> LiveObjects {
			get { return s_Objects.Where(o => !o.m_Destroyed).ToArray(); }
		}

		// Objects made between these two calls are prefab templates: they never run, only their copies do.
		public static void BeginPrefab() { s_PrefabMode = true; }
		public static void EndPrefab() { s_PrefabMode = false; }

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
		public static void ClearScenes() { s_Scenes.Clear(); }
		internal static bool HasScene(string name) { return name != null && s_Scenes.ContainsKey(name); }

		// Loads a scene at once (the host's first scene).
		public static void LoadScene(string name) {
			Application.s_PendingLevel = null;
			DoLoadScene(name);
		}

		public static void SetMousePosition(Vector3 screen) { Input.s_MousePosition = screen; }

		public static void SetMouseButton(int button, bool down) {
			if (button >= 0 && button < Input.s_Buttons.Length) Input.s_Buttons[button] = down;
		}

		public static void SetKey(KeyCode key, bool down) {
			if (down) Input.s_Keys.Add(key);
			else Input.s_Keys.Remove(key);
		}

		// Typed during the next frame: the focused GUI.TextField takes it; '\b' deletes one character.
		public static void TypeText(string text) { Input.s_Typed += text ?? ""; }

		// The object whose collider the main camera's ray through that screen point hits first, or null.
		public static GameObject Pick(Vector3 screenPoint) {
			Camera camera = Camera.main;
			if ((object)camera == null) return null;
			Collider c = Physics.Nearest(camera.ScreenPointToRay(screenPoint));
			return (object)c == null ? null : c.gameObject;
		}

		public static void Run(float seconds) {
			double elapsed = 0.0;
			while (!HasQuit && elapsed < seconds - 1e-6) {
				Frame();
				elapsed += FrameTime;
			}
		}

		/// <summary>
		/// Every frame lasts exactly FrameTime unscaled seconds, whereas Unity's frame time follows
		/// real time.
		/// </summary>
		public static void Frame() {
			if (HasQuit) return;
			Time.Advance(FrameTime);
			Input.BeginFrame();
			AudioSource.Advance(FrameTime);
			StartPhase();
			MousePhase(); // Unity sends the OnMouse* messages before Update
			UpdatePhase();
			GuiPhase();
			DestroyPhase();
			if (Application.s_PendingLevel != null) {
				string level = Application.s_PendingLevel;
				Application.s_PendingLevel = null;
				DoLoadScene(level);
			}
			QuitPhase();
			Input.EndFrame();
		}

		public static void Reset(string dataPath, string persistentDataPath, int seed) {
			s_PrefabMode = false;
			s_SceneBuilding = false;
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && (object)go.transform.m_Parent == null) DestroyNow(go);
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed) DestroyNow(go);
			s_Pending.Clear();
			Compact();
			s_Hovered = s_Pressed = null;
			HasQuit = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Screen.Reset();
			AudioSource.Reset();
			Application.Reset(dataPath, persistentDataPath);
			Random.seed = seed;
			Log.Clear();
			SoundsPlayed.Clear();
			GuiTexts.Clear();
			Exceptions.Clear();
			PlayerPrefs.Load();
		}

		internal static void WriteLog(string line) {
			Log.Add(line);
			Console.WriteLine(line);
		}

		internal static void RegisterObject(GameObject go) { s_Objects.Add(go); }

		internal static void RegisterComponent(Component c) {
			if (c is MonoBehaviour b) s_Behaviours.Add(b);
			else if (c is Camera camera) s_Cameras.Add(camera);
			else if (c is Collider collider) s_Colliders.Add(collider);
		}

		internal static void Awake(MonoBehaviour b) {
			if (b.m_Awoken || b.m_Destroyed) return;
			b.m_Awoken = true;
			Send(b, Message.Awake);
		}

		static void Send(MonoBehaviour b, Message message) {
			MethodInfo m = b.Find(message);
			if (m == null) return;
			try {
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Exceptions.Add(e);
				Log.Add("Exception in " + b.GetType().Name + "." + message + ": " + e.GetType().Name + ": " + e.Message);
				Console.Error.WriteLine(e);
			}
		}

		static void StartPhase() {
			bool started = true;
			while (started) {
				started = false;
				for (int i = 0; i < s_Behaviours.Count; i++) {
					MonoBehaviour b = s_Behaviours[i];
					if (b.m_Started || !b.m_Awoken || b.m_Destroyed || !b.enabled) continue;
					b.m_Started = true;
					started = true;
					Send(b, Message.Start);
				}
			}
		}

		static void UpdatePhase() {
			int count = s_Behaviours.Count;
			for (int i = 0; i < count; i++) {
				MonoBehaviour b = s_Behaviours[i];
				if (b.m_Started && !b.m_Destroyed && b.enabled) Send(b, Message.Update);
			}
		}

		static void MousePhase() {
			GameObject hit = Pick(Input.mousePosition);
			if (!ReferenceEquals(hit, s_Hovered)) {
				GameObject previous = s_Hovered;
				s_Hovered = hit;
				if (previous) SendMouse(previous, Message.OnMouseExit);
				if ((object)hit != null) SendMouse(hit, Message.OnMouseEnter);
			}
			if (hit) SendMouse(hit, Message.OnMouseOver);
			if (Input.GetMouseButtonDown(0)) {
				s_Pressed = hit;
				if (hit) SendMouse(hit, Message.OnMouseDown);
			}
			if (Input.GetMouseButtonUp(0)) {
				GameObject pressed = s_Pressed;
				s_Pressed = null;
				if (pressed) {
					SendMouse(pressed, Message.OnMouseUp);
					if (ReferenceEquals(pressed, hit) && pressed) SendMouse(pressed, Message.OnMouseUpAsButton);
				}
			}
		}

		static void SendMouse(GameObject go, Message message) {
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour b && !b.m_Destroyed && b.enabled) Send(b, message);
		}

		/// <summary>
		/// OnGUI is sent once per frame here, while Unity calls it at least twice a frame (layout
		/// and repaint) and once more for each input event.
		/// </summary>
		static void GuiPhase() {
			GuiTexts.Clear();
			GUI.BeginPhase();
			int count = s_Behaviours.Count;
			for (int i = 0; i < count; i++) {
				MonoBehaviour b = s_Behaviours[i];
				if (b.m_Started && !b.m_Destroyed && b.enabled) Send(b, Message.OnGUI);
			}
		}

		internal static void ScheduleDestroy(Object target, float delay) {
			s_Pending.Add(new PendingDestroy { Target = target, Due = Time.s_Time + Math.Max(0f, delay) });
		}

		static void DestroyPhase() {
			double now = Time.s_Time + 1e-6;
			for (int i = 0; i < s_Pending.Count; i++) {
				PendingDestroy p = s_Pending[i];
				if (p.Due > now) continue;
				s_Pending.RemoveAt(i--);
				DestroyNow(p.Target);
			}
			Compact();
		}

		// Destroys at once: a GameObject with all its children (detached from its parent), or one component.
		static void DestroyNow(Object target) {
			if (Object.IsNull(target)) return;
			if (target is GameObject go) {
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.m_Components.ToArray())
						if (c is MonoBehaviour b && b.m_Awoken && !b.m_Destroyed) Send(b, Message.OnDestroy);
				if (go.m_Destroyed) return;
				go.transform.AttachTo(null);
				foreach (GameObject g in tree) {
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components) c.m_Destroyed = true;
				}
			} else if (target is Component component) {
				// Silently ignored here, where Unity logs an error that a Transform cannot be
				// destroyed.
				if (component is Transform) return;
				if (component is MonoBehaviour b && b.m_Awoken) Send(b, Message.OnDestroy);
				if (component.m_Destroyed) return;
				component.m_Destroyed = true;
				if ((object)component.gameObject != null) component.gameObject.m_Components.Remove(component);
			} else {
				target.m_Destroyed = true;
			}
			s_Dirty = true;
		}

		static void Collect(GameObject go, List<GameObject> list) {
			list.Add(go);
			foreach (Transform child in go.transform.m_Children.ToArray()) Collect(child.gameObject, list);
		}

		static void Compact() {
			if (!s_Dirty) return;
			s_Dirty = false;
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Cameras.RemoveAll(c => c.m_Destroyed);
			s_Colliders.RemoveAll(c => c.m_Destroyed);
		}

		static void DoLoadScene(string name) {
			if (!HasScene(name)) {
				WriteLog("Scene '" + name + "' is not in the build");
				return;
			}
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && (object)go.transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			s_Pending.RemoveAll(p => Object.IsNull(p.Target));
			Compact();
			Application.loadedLevelName = name;
			Time.s_LevelTime = 0.0;
			s_SceneBuilding = true;
			try {
				s_Scenes[name]();
			} finally {
				s_SceneBuilding = false;
			}
			foreach (MonoBehaviour b in s_Behaviours.ToArray()) Awake(b);
		}

		static void QuitPhase() {
			if (!Application.s_QuitRequested) return;
			Application.s_QuitRequested = false;
			Application.s_QuitCancelled = false;
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken) Send(b, Message.OnApplicationQuit);
			if (!Application.s_QuitCancelled) HasQuit = true;
			Application.s_QuitCancelled = false;
		}
	}
}
