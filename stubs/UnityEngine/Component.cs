// Stand-in for the Unity engine (headless, no drawing): Component, Behaviour and MonoBehaviour with its messages found by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public string tag {
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		internal override string GetName() { return (object)m_GameObject == null ? base.GetName() : m_GameObject.name; }
		internal override void SetName(string value) {
			if ((object)m_GameObject == null) base.SetName(value);
			else m_GameObject.name = value;
		}

		public T GetComponent<T>() where T : Component { return (object)m_GameObject == null ? null : m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return (object)m_GameObject == null ? null : m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return (object)m_GameObject == null ? new T[0] : m_GameObject.GetComponentsInChildren<T>(); }

		// Copies the engine's own settings of a component (Instantiate); script fields are copied by the Cloner.
		internal virtual void CopyEngineState(Component source) { }
	}

	public class Behaviour : Component {
		bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		internal override void CopyEngineState(Component source) { m_Enabled = ((Behaviour)source).m_Enabled; }
	}

	/// <summary>
	/// Only these messages are sent; Unity's OnEnable, OnDisable, FixedUpdate and LateUpdate are
	/// never called here.
	/// </summary>
	internal enum Message { Awake, Start, Update, OnDestroy, OnGUI, OnApplicationQuit, OnMouseEnter, OnMouseOver, OnMouseExit, OnMouseDown, OnMouseUp, OnMouseUpAsButton }

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<Type, MethodInfo[]> s_Messages = new Dictionary<Type, MethodInfo[]>();
		static readonly string[] s_Names = Enum.GetNames(typeof(Message));

		internal bool m_Awoken, m_Started;

		public bool useGUILayout { get; set; } = true;

		internal override void CopyEngineState(Component source) {
			base.CopyEngineState(source);
			useGUILayout = ((MonoBehaviour)source).useGUILayout;
		}

		// The script's own method of that name (any access level, most derived first), or null.
		internal MethodInfo Find(Message message) {
			Type type = GetType();
			MethodInfo[] table;
			lock (s_Messages) {
				if (!s_Messages.TryGetValue(type, out table)) {
					table = new MethodInfo[s_Names.Length];
					for (int i = 0; i < s_Names.Length; i++) table[i] = Lookup(type, s_Names[i]);
					s_Messages[type] = table;
				}
			}
			return table[(int)message];
		}

		static MethodInfo Lookup(Type type, string name) {
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				// Only parameterless methods match, and a Start returning IEnumerator is invoked
				// but its result is dropped, so none of its body runs, whereas Unity runs it as a
				// coroutine.
				MethodInfo m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
				if (m != null && !m.IsGenericMethodDefinition) return m;
			}
			return null;
		}
	}
}
