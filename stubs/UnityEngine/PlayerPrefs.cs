// Stand-in for the Unity engine (headless, no drawing): PlayerPrefs, a typed store written through to PlayerPrefs.txt in persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {

	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>(StringComparer.Ordinal);

		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return s_Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteKey(string key) {
			if (s_Values.Remove(key)) Save();
		}

		/// <summary>
		/// Each set writes the whole store to disk at once, and DeleteKey does the same; Unity
		/// instead keeps changes in memory until Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value) {
			s_Values[key] = value;
			Save();
		}

		static string FilePath {
			get { return string.IsNullOrEmpty(Application.persistentDataPath) ? null : Path.Combine(Application.persistentDataPath, FileName); }
		}

		// One line a key: type letter (i, f, s), tab, key, tab, value; tabs, newlines and backslashes escaped.
		public static void Save() {
			string path = FilePath;
			if (path == null) return;
			List<string> keys = new List<string>(s_Values.Keys);
			keys.Sort(StringComparer.Ordinal);
			StringBuilder sb = new StringBuilder();
			foreach (string key in keys) {
				object v = s_Values[key];
				string type = v is int ? "i" : v is float ? "f" : "s";
				string text = v is float f ? f.ToString("R", CultureInfo.InvariantCulture)
					: v is int i ? i.ToString(CultureInfo.InvariantCulture) : (string)v;
				sb.Append(type).Append('\t').Append(Escape(key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		internal static void Load() {
			s_Values.Clear();
			string path = FilePath;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n')) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) s_Values[key] = i;
				else if (parts[0] == "f" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) s_Values[key] = f;
				else if (parts[0] == "s") s_Values[key] = text;
			}
		}

		static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s) {
			if (s.IndexOf('\\') < 0) return s;
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c != '\\' || i + 1 >= s.Length) {
					sb.Append(c);
					continue;
				}
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return sb.ToString();
		}
	}
}
