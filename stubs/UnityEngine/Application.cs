// Stand-in for the Unity engine (headless, no drawing): Application (scenes, quit, paths), Screen, Debug and AsyncOperation.
namespace UnityEngine {

	/// <summary>
	/// Empty here, unlike Unity's AsyncOperation, which reports isDone and progress.
	/// </summary>
	public class AsyncOperation { }

	public static class Application {
		internal static string s_PendingLevel;
		internal static bool s_QuitRequested, s_QuitCancelled;

		public static string loadedLevelName { get; internal set; } = "";
		public static string dataPath { get; internal set; } = "";
		public static string persistentDataPath { get; internal set; } = "";

		// The load is done at the end of the current frame; a scene with no builder is reported and ignored.
		public static void LoadLevel(string name) {
			if (Engine.HasScene(name)) s_PendingLevel = name;
			else Engine.WriteLog("Scene '" + name + "' is not in the build");
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void Quit() { s_QuitRequested = true; }
		public static void CancelQuit() { s_QuitCancelled = true; }
		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.WriteLog("OpenURL " + url); }

		internal static void Reset(string data, string persistentData) {
			dataPath = data ?? "";
			persistentDataPath = persistentData ?? "";
			loadedLevelName = "";
			s_PendingLevel = null;
			s_QuitRequested = s_QuitCancelled = false;
		}
	}

	public static class Screen {
		static Resolution[] s_Resolutions;

		static Screen() { Reset(); }

		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution { get; internal set; }
		public static Resolution[] resolutions { get { return (Resolution[])s_Resolutions.Clone(); } }

		/// <summary>
		/// Takes effect at once here, while Unity applies the switch only when the current frame
		/// ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			currentResolution = Make(width, height);
		}

		static Resolution Make(int w, int h) { return new Resolution { width = w, height = h, refreshRate = 60 }; }

		internal static void Reset() {
			width = 1024;
			height = 768;
			fullScreen = true;
			currentResolution = Make(1024, 768);
			s_Resolutions = new[] { Make(800, 600), Make(1024, 768), Make(1280, 720), Make(1920, 1080) };
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.WriteLog(message == null ? "Null" : message.ToString()); }
	}
}
