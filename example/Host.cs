using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example {
	// The player's hands and eyes: turns the example's commands into engine input and prints what the screen shows.
	public static class Host {
		public static void Start(string dataPath, string persistentDataPath, int seed) {
			Engine.ClearScenes();
			Scenes.Register();
			Engine.Reset(dataPath, persistentDataPath, seed);
		}

		// One command line: click NAME, map X Z, rclick X Z, hover NAME | X Z, gui X Y, drag NAME DX, key KEY, type TEXT,
		// wait SECONDS, show.
		public static string Command(string line) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) {
				return string.Empty;
			}
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			string[] xz = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (verb) {
				case "click":
					return Click(rest) ? string.Empty : Missing(rest);
				case "map":
					Map(int.Parse(xz[0]), int.Parse(xz[1]), 0);
					return string.Empty;
				case "rclick":
					Map(int.Parse(xz[0]), int.Parse(xz[1]), 1);
					return string.Empty;
				case "hover":
					return Hover(rest, xz) ? string.Empty : Missing(rest);
				case "gui":
					Gui(float.Parse(xz[0], CultureInfo.InvariantCulture), float.Parse(xz[1], CultureInfo.InvariantCulture));
					return string.Empty;
				case "drag":
					return Drag(xz[0], float.Parse(xz[1], CultureInfo.InvariantCulture)) ? string.Empty : Missing(xz[0]);
				case "key":
					Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
					return string.Empty;
				case "type":
					Type(rest);
					return string.Empty;
				case "wait":
					Wait(float.Parse(rest, CultureInfo.InvariantCulture));
					return string.Empty;
				case "show":
					return Show();
			}
			return "unknown command '" + verb + "' (click, map, rclick, hover, gui, drag, key, type, wait, show)\n";
		}

		static string Missing(string name) {
			return "no object named '" + name + "' on the screen\n";
		}

		// The live object of that name, the newest first, one with a collider preferred. A copy of a prefab that
		// shows a mesh of the game's is also found as "Name(Mesh)", e.g. the warehouse's Goods(Wheat).
		public static GameObject Find(string name) {
			GameObject found = null;
			foreach (GameObject go in Engine.LiveObjects) {
				if ((go.name == name || go.name.Replace("(Clone)", string.Empty) + MeshOf(go.transform) == name) && (found == null || go.collider != null || found.collider == null)) {
					found = go;
				}
			}
			return found;
		}

		// the screen point of the named object (false when there is none)
		static bool ScreenPoint(string name, out Vector3 screen) {
			GameObject go = Find(name);
			screen = go != null ? Camera.main.WorldToScreenPoint(go.transform.position) : Vector3.zero;
			return go != null;
		}

		public static bool Click(string name) {
			Vector3 screen;
			if (!ScreenPoint(name, out screen)) {
				return false;
			}
			Press(screen, 0);
			return true;
		}

		// the mouse onto an object or a map cell, no press (one frame): the cursor rests there while the game runs
		public static bool Hover(string name, string[] xz) {
			int x, z;
			Vector3 screen;
			if (xz.Length == 2 && int.TryParse(xz[0], out x) && int.TryParse(xz[1], out z)) {
				screen = Camera.main.WorldToScreenPoint(new Vector3(x, 0f, z));
			} else if (!ScreenPoint(name, out screen)) {
				return false;
			}
			Move(screen);
			return true;
		}

		// press on the object, move the mouse dx pixels to the right, hold it there for three seconds, release
		public static bool Drag(string name, float dx) {
			Vector3 screen;
			if (!ScreenPoint(name, out screen)) {
				return false;
			}
			Move(screen);
			Engine.SetMouseButton(0, true);
			Engine.Frame();
			Engine.SetMousePosition(new Vector3(screen.x + dx, screen.y, 0f));
			Engine.Run(3f);
			Engine.SetMouseButton(0, false);
			Engine.Frame();
			return true;
		}

		public static void Map(int x, int z, int button) {
			Press(Camera.main.WorldToScreenPoint(new Vector3(x, 0f, z)), button);
		}

		// a click at a point of a script's OnGUI (GUI coordinates: y from the top)
		public static void Gui(float x, float y) {
			Press(new Vector3(x, Screen.height - y, 0f), 0);
		}

		// the mouse onto a screen point (one frame)
		static void Move(Vector3 screen) {
			Engine.SetMousePosition(new Vector3(screen.x, screen.y, 0f));
			Engine.Frame();
		}

		// mouse onto the point, press, release: a frame each
		static void Press(Vector3 screen, int button) {
			Move(screen);
			Engine.SetMouseButton(button, true);
			Engine.Frame();
			Engine.SetMouseButton(button, false);
			Engine.Frame();
		}

		public static void Key(KeyCode key) {
			Engine.SetKey(key, true);
			Engine.Frame();
			Engine.SetKey(key, false);
			Engine.Frame();
		}

		public static void Type(string text) {
			Engine.TypeText(text.Replace("\\b", "\b"));
			Engine.Frame();
		}

		public static void Wait(float seconds) {
			Engine.Run(seconds);
		}

		// What the screen shows and the speakers play; the sounds and console lines since the last show.
		public static string Show() {
			StringBuilder sb = new StringBuilder();
			sb.Append("scene: ").Append(Application.loadedLevelName).Append('\n');
			List<string> panels = Engine.LiveObjects.Where(go => go.GetComponent<MGUIPanel>() != null).Select(go => go.name).ToList();
			sb.Append("panels: ").Append(string.Join(", ", panels)).Append('\n');
			foreach (GameObject go in Engine.LiveObjects) {
				TextMesh text = go.GetComponent<TextMesh>();
				if (text != null && (go.renderer == null || go.renderer.enabled)) {
					sb.Append("text ").Append(go.name).Append(": ").Append(text.text).Append('\n');
				}
				MGUINumberCollectionLine line = go.GetComponent<MGUINumberCollectionLine>();
				if (line != null) {
					string number = ReadNumber(line);
					if (number.Length > 0) {
						sb.Append("number ").Append(go.name).Append(MeshOf(go.transform.parent)).Append(": ").Append(number).Append('\n');
					}
				}
			}
			List<string> shown = new List<string>();
			foreach (Renderer r in Camera.main != null ? Camera.main.GetComponentsInChildren<Renderer>() : new Renderer[0]) {
				if (r.enabled && r.GetComponent<MGUIButton>() == null && r.GetComponent<ScreenFade>() == null && r.transform.parent.GetComponent<MGUINumberCollectionLine>() == null) {
					Texture tex = r.sharedMaterial != null ? r.sharedMaterial.mainTexture : null;
					shown.Add(r.name + (tex != null ? "(" + tex.name + ")" : MeshOf(r.transform)));
				}
			}
			// descriptions over the map (a structure's, while the cursor rests on it)
			foreach (MGUIDescriptionElement d in UnityEngine.Object.FindObjectsOfType(typeof(MGUIDescriptionElement))) {
				Transform root = d.transform;
				while (root.parent != null) {
					root = root.parent;
				}
				if (d.renderer.enabled && (Camera.main == null || root != Camera.main.transform)) {
					shown.Add(d.name + MeshOf(d.transform));
				}
			}
			if (shown.Count > 0) {
				sb.Append("shown: ").Append(string.Join(", ", shown)).Append('\n');
			}
			foreach (string gui in Engine.GuiTexts) {
				sb.Append("gui: ").Append(gui).Append('\n');
			}
			GameObject musicObject = Find("Music");
			AudioSource music = musicObject != null ? musicObject.audio : null;
			if (music != null && music.isPlaying && music.clip != null) {
				sb.Append("music: ").Append(music.clip.name).Append(music.mute ? " (muted)" : string.Empty).Append('\n');
			}
			if (Engine.SoundsPlayed.Count > 0) {
				sb.Append("sounds: ").Append(string.Join(", ", Engine.SoundsPlayed)).Append('\n');
				Engine.SoundsPlayed.Clear();
			}
			foreach (string log in Engine.Log) {
				sb.Append("console: ").Append(log).Append('\n');
			}
			Engine.Log.Clear();
			return sb.ToString();
		}

		// "(mesh)" when the game put a mesh of its own on the object (a good's picture, a message), else nothing
		static string MeshOf(Transform t) {
			MeshFilter mf = t != null ? t.GetComponent<MeshFilter>() : null;
			if (mf == null || mf.sharedMesh == null || mf.sharedMesh.name == t.name.Replace("(Clone)", string.Empty)) {
				return string.Empty;
			}
			return "(" + mf.sharedMesh.name + ")";
		}

		// the digits shown by a number line, read back from their mesh names
		static string ReadNumber(MGUINumberCollectionLine line) {
			StringBuilder sb = new StringBuilder();
			Transform t = line.transform;
			for (int i = 0; i < t.childCount; i++) {
				Transform digit = t.GetChild(i);
				MeshFilter mf = digit.GetComponent<MeshFilter>();
				if (digit.gameObject != line.number && digit.renderer != null && digit.renderer.enabled && mf != null && mf.sharedMesh != null) {
					sb.Append(mf.sharedMesh.name);
				}
			}
			string s = sb.ToString();
			if (line.toLeft) {
				char[] c = s.ToCharArray();
				Array.Reverse(c);
				s = new string(c);
			}
			return s;
		}
	}
}
