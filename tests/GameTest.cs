using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	// Each test starts the engine afresh with its own data folders, and fails if a script threw.
	public abstract class GameTest : IDisposable {
		protected readonly string DataPath;
		protected readonly string SavePath;

		/// <summary>
		/// Host and Engine are static, so tests run one at a time, and each gets its own folders
		/// under a fresh GUID.
		/// </summary>
		protected GameTest() {
			string root = Path.Combine(Path.GetTempPath(), "roman-city-tests", Guid.NewGuid().ToString("N"));
			DataPath = Path.Combine(root, "data");
			SavePath = Path.Combine(root, "save");
			Directory.CreateDirectory(DataPath);
			Directory.CreateDirectory(SavePath);
			Restart();
		}

		// the example starts (again) on the test's folders, as when it quits and runs again
		protected void Restart() {
			Host.Start(DataPath, SavePath, 7);
		}

		// loads a scene as the game would and runs its first frame
		protected static void Load(string scene) {
			Engine.LoadScene(scene);
			Engine.Frame();
		}

		protected static T Find<T>(string name) where T : Component {
			GameObject go = Host.Find(name);
			Assert.True(go != null, "no live object named " + name);
			return go.GetComponent<T>();
		}

		protected static bool Blocked(string button) {
			return Find<MGUIButton>(button).blockButton;
		}

		// each command must find what it clicks
		protected static void Do(params string[] commands) {
			foreach (string c in commands) {
				// An empty reply means the command found its target. Any text it returns is the
				// error shown by the failing assert.
				Assert.Equal(string.Empty, Host.Command(c));
			}
		}

		public virtual void Dispose() {
			// The list is read and cleared before anything can throw, so the next test always
			// starts with no exceptions.
			string errors = string.Join("\n", Engine.Exceptions);
			Engine.Exceptions.Clear();
			try {
				// This deletes the root holding both data and save. An IOException is ignored so
				// the script-error check below still runs.
				Directory.Delete(Path.GetDirectoryName(DataPath), true);
			} catch (IOException) {
			}
			Assert.True(errors.Length == 0, "a script threw:\n" + errors);
		}
	}
}
