// Stand-in for the Unity engine (headless, no drawing): Input as the host sets it before each frame, and KeyCode.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Only these keys exist here, with Unity's values; Unity's KeyCode also has arrows, function
	/// keys, modifiers and mouse codes, which this stub lacks.
	/// </summary>
	public enum KeyCode {
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_PrevKeys = new HashSet<KeyCode>();
		internal static readonly bool[] s_Buttons = new bool[3], s_PrevButtons = new bool[3];
		internal static Vector3 s_MousePosition;
		internal static string s_Typed = "", s_InputString = "";

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static string inputString { get { return s_InputString; } }

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) && !s_PrevKeys.Contains(key); }

		public static bool GetMouseButton(int button) { return Button(s_Buttons, button); }
		public static bool GetMouseButtonDown(int button) { return Button(s_Buttons, button) && !Button(s_PrevButtons, button); }
		public static bool GetMouseButtonUp(int button) { return !Button(s_Buttons, button) && Button(s_PrevButtons, button); }

		public static bool anyKey {
			get { return s_Keys.Count > 0 || s_Buttons[0] || s_Buttons[1] || s_Buttons[2]; }
		}

		public static bool anyKeyDown {
			get {
				foreach (KeyCode k in s_Keys) if (!s_PrevKeys.Contains(k)) return true;
				for (int i = 0; i < s_Buttons.Length; i++) if (s_Buttons[i] && !s_PrevButtons[i]) return true;
				return false;
			}
		}

		static bool Button(bool[] buttons, int button) { return button >= 0 && button < buttons.Length && buttons[button]; }

		internal static void BeginFrame() {
			s_InputString = s_Typed;
			s_Typed = "";
		}

		internal static void EndFrame() {
			s_PrevKeys.Clear();
			s_PrevKeys.UnionWith(s_Keys);
			System.Array.Copy(s_Buttons, s_PrevButtons, s_Buttons.Length);
			s_InputString = "";
		}

		internal static void Reset() {
			s_Keys.Clear();
			s_PrevKeys.Clear();
			for (int i = 0; i < s_Buttons.Length; i++) s_Buttons[i] = s_PrevButtons[i] = false;
			s_MousePosition = Vector3.zero;
			s_Typed = s_InputString = "";
		}
	}
}
