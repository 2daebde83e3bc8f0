// Stand-in for the Unity engine (headless, no drawing): GameObject, its components and shortcuts.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// There is no active state: Unity's SetActive, activeSelf and activeInHierarchy are absent, so
	/// every live object runs.
	/// </summary>
	public sealed class GameObject : Object {
		internal readonly List<Component> m_Components = new List<Component>();
		internal readonly bool m_Template;
		internal bool m_DontDestroy;
		internal string m_Tag = "Untagged";
		readonly Transform m_Transform;

		public GameObject(string name) {
			this.name = name;
			m_Template = Engine.s_PrefabMode;
			m_Transform = new Transform();
			if (!m_Template) Engine.RegisterObject(this);
			Attach(m_Transform);
		}

		public Transform transform { get { return m_Transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public string tag {
			get { return m_Tag; }
			// Any tag is accepted, unlike Unity, which throws for a tag not defined in the
			// project.
			set { m_Tag = value ?? "Untagged"; }
		}

		internal bool IsLive { get { return !m_Template && !m_Destroyed; } }

		internal void Attach(Component c) {
			c.m_GameObject = this;
			m_Components.Add(c);
			if (!m_Template) Engine.RegisterComponent(c);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			if (type == typeof(Transform)) return null;
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour b && IsLive && !Engine.s_SceneBuilding) Engine.Awake(b);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in m_Components)
				if (c is T t && !c.m_Destroyed) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			if ((object)found != null) return found;
			foreach (Transform child in m_Transform.m_Children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if ((object)found != null) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> list = new List<T>();
			CollectInChildren(list);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list) where T : Component {
			foreach (Component c in m_Components)
				if (c is T t && !c.m_Destroyed) list.Add(t);
			foreach (Transform child in m_Transform.m_Children) child.gameObject.CollectInChildren(list);
		}
	}
}
