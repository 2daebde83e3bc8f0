// Stand-in for the Unity engine (headless, no drawing): immediate-mode GUI answering the host's mouse and typed text.
using System;

namespace UnityEngine {

	[Serializable]
	public class GUIStyle {
		public int fontSize;
	}

	public class Event {
		static readonly Event s_Current = new Event();

		public static Event current { get { return s_Current; } }

		// GUI coordinates: y grows downwards from the top of the screen.
		public Vector2 mousePosition { get; set; }
	}

	public static class GUI {
		static string s_NextName, s_Focused;
		static bool s_TypedUsed;

		public static void Label(Rect position, string text, GUIStyle style) { Record(text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record(text); }

		/// <summary>
		/// Fires on any left-button release inside the rect, even if the press began elsewhere,
		/// while Unity's Button needs the press on the button too.
		/// </summary>
		public static bool Button(Rect position, string text) {
			Record(text);
			return Released() && position.Contains(Event.current.mousePosition);
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) {
			s_NextName = null;
			if (texts == null || texts.Length == 0) return selected;
			foreach (string t in texts) Engine.GuiTexts.Add(t ?? "");
			if (xCount < 1) xCount = 1;
			int rows = (texts.Length + xCount - 1) / xCount;
			Vector2 mouse = Event.current.mousePosition;
			if (!Released() || !position.Contains(mouse)) return selected;
			int column = (int)((mouse.x - position.x) / (position.width / xCount));
			int row = (int)((mouse.y - position.y) / (position.height / rows));
			int index = row * xCount + Math.Min(column, xCount - 1);
			return index >= 0 && index < texts.Length ? index : selected;
		}

		public static void SetNextControlName(string name) { s_NextName = name; }
		public static void FocusControl(string name) { s_Focused = name; }

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			string name = s_NextName;
			s_NextName = null;
			string result = text ?? "";
			// Focus comes only from FocusControl; clicking a field, which focuses it in Unity,
			// does nothing here.
			if (name != null && name == s_Focused) {
				if (!s_TypedUsed) {
					s_TypedUsed = true;
					foreach (char c in Input.inputString) {
						if (c == '\b') {
							if (result.Length > 0) result = result.Substring(0, result.Length - 1);
						} else if (c != '\n' && c != '\r') {
							result += c;
						}
					}
				}
				if (maxLength >= 0 && result.Length > maxLength) result = result.Substring(0, maxLength);
			}
			Engine.GuiTexts.Add(result);
			return name != null && name == s_Focused ? result : text;
		}

		static void Record(string text) {
			s_NextName = null;
			Engine.GuiTexts.Add(text ?? "");
		}

		static bool Released() { return Input.GetMouseButtonUp(0); }

		internal static void BeginPhase() {
			s_NextName = null;
			s_TypedUsed = false;
			Vector3 mouse = Input.mousePosition;
			Event.current.mousePosition = new Vector2(mouse.x, Screen.height - mouse.y);
		}

		internal static void Reset() {
			s_NextName = s_Focused = null;
			s_TypedUsed = false;
			Event.current.mousePosition = Vector2.zero;
		}
	}
}
