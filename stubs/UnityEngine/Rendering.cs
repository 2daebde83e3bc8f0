// Stand-in for the Unity engine (headless, no drawing): renderers, materials, meshes, textures, text meshes, particles, WWW - data only.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Renderer : Component {
		bool m_Enabled = true, m_OwnMaterial;
		Material m_Material;

		public bool enabled {
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material sharedMaterial {
			get { return m_Material; }
			set { m_Material = value; m_OwnMaterial = false; }
		}

		// Like Unity: the first read makes this renderer its own copy of the shared material.
		public Material material {
			get {
				if (!m_OwnMaterial || Object.IsNull(m_Material)) {
					m_Material = Object.IsNull(m_Material) ? new Material() : new Material(m_Material);
					m_OwnMaterial = true;
				}
				return m_Material;
			}
			set { m_Material = value; m_OwnMaterial = true; }
		}

		internal override void CopyEngineState(Component source) {
			Renderer r = (Renderer)source;
			m_Enabled = r.m_Enabled;
			m_Material = r.m_Material;
			m_OwnMaterial = false;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object {
		readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public Material() { color = Color.white; }

		public Material(Material source) {
			name = source.name;
			mainTexture = source.mainTexture;
			foreach (KeyValuePair<string, Color> pair in source.m_Colors) m_Colors[pair.Key] = pair.Value;
		}

		public Color color {
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture { get; set; }

		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
		public Color GetColor(string propertyName) { return m_Colors.TryGetValue(propertyName, out Color c) ? c : new Color(0f, 0f, 0f, 0f); }
	}

	public class Mesh : Object {
		Vector2[] m_Uv = new Vector2[0];

		public Mesh() { }

		internal Mesh(Mesh source) {
			name = source.name;
			m_Uv = (Vector2[])source.m_Uv.Clone();
		}

		// As in Unity, the arrays are handed out and taken in as copies.
		public Vector2[] uv {
			get { return (Vector2[])m_Uv.Clone(); }
			set { m_Uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

	}

	public class MeshFilter : Component {
		Mesh m_Mesh;
		bool m_OwnMesh;

		public Mesh sharedMesh {
			get { return m_Mesh; }
			set { m_Mesh = value; m_OwnMesh = false; }
		}

		// Like Unity: the first read makes this filter its own copy of the shared mesh; a mesh set here is kept as is.
		public Mesh mesh {
			get {
				if (!m_OwnMesh || Object.IsNull(m_Mesh)) {
					m_Mesh = Object.IsNull(m_Mesh) ? new Mesh() : new Mesh(m_Mesh);
					m_OwnMesh = true;
				}
				return m_Mesh;
			}
			set { m_Mesh = value; m_OwnMesh = true; }
		}

		internal override void CopyEngineState(Component source) {
			m_Mesh = ((MeshFilter)source).m_Mesh;
			m_OwnMesh = false;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}

	public class TextMesh : Component {
		public string text { get; set; } = "";

		internal override void CopyEngineState(Component source) { text = ((TextMesh)source).text; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		internal override void CopyEngineState(Component source) { isPlaying = ((ParticleSystem)source).isPlaying; }
	}

	// A "file://" address; the texture is blank, named after the file.
	public class WWW {
		readonly string m_Path;

		public WWW(string url) {
			m_Path = url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
		}

		public Texture2D texture {
			get {
				Texture2D t = new Texture2D(8, 8);
				t.name = Path.GetFileNameWithoutExtension(m_Path ?? "");
				return t;
			}
		}
	}
}
