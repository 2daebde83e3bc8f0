// Stand-in for the Unity engine (headless, no drawing): the deep copy behind Object.Instantiate, copying what Unity serializes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	internal static class Cloner {
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		public static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation) {
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Material mat) return new Material(mat) { name = mat.name + "(Clone)" };
			if (original is Mesh mesh) { Mesh m = new Mesh(mesh); m.name = mesh.name + "(Clone)"; return m; }
			GameObject source = original as GameObject;
			if ((object)source == null && original is Component comp) source = comp.gameObject;
			if ((object)source == null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject copy = CopyTree(source, null, map, sources);
			copy.name = source.name + "(Clone)";
			Transform from = source.transform, to = copy.transform;
			to.m_LocalPosition = placed ? position : from.position;
			to.m_LocalRotation = Quaternion.Normalized(placed ? rotation : from.rotation);
			to.m_LocalScale = from.m_LocalScale;

			foreach (Component src in sources) {
				Component dst = (Component)map[src];
				dst.CopyEngineState(src);
				CopyFields(src, dst, map);
			}

			if (!copy.m_Template) {
				List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
				CollectBehaviours(copy, behaviours);
				foreach (MonoBehaviour b in behaviours) Engine.Awake(b);
			}
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<Object, Object> map, List<Component> sources) {
			GameObject go = new GameObject(source.name);
			go.m_Tag = source.m_Tag;
			map[source] = go;
			Transform from = source.transform, to = go.transform;
			map[from] = to;
			to.m_LocalPosition = from.m_LocalPosition;
			to.m_LocalRotation = from.m_LocalRotation;
			to.m_LocalScale = from.m_LocalScale;
			if ((object)parent != null) to.AttachTo(parent.transform);
			foreach (Component c in source.m_Components.ToArray()) {
				if (c is Transform || c.m_Destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				sources.Add(c);
			}
			foreach (Transform child in from.m_Children.ToArray())
				if (!child.m_Destroyed) CopyTree(child.gameObject, go, map, sources);
			return go;
		}

		static void CollectBehaviours(GameObject go, List<MonoBehaviour> list) {
			foreach (Component c in go.m_Components)
				if (c is MonoBehaviour b) list.Add(b);
			foreach (Transform child in go.transform.m_Children) CollectBehaviours(child.gameObject, list);
		}

		// The public fields Unity would serialize, walking up to the engine's own base classes.
		static FieldInfo[] SerializedFields(Type type) {
			lock (s_Fields) {
				if (s_Fields.TryGetValue(type, out FieldInfo[] cached)) return cached;
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType) {
					// Only public fields are copied; Unity also serializes private fields marked
					// SerializeField, which a clone here leaves as its new instance set them.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
						if (IsSerializable(f.FieldType, true)) list.Add(f);
					}
				}
				FieldInfo[] result = list.ToArray();
				s_Fields[type] = result;
				return result;
			}
		}

		static bool IsSerializable(Type t, bool allowCollections) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color)
				|| t == typeof(Rect) || t == typeof(Resolution)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return allowCollections && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
			if (t.IsGenericType) {
				return allowCollections && t.GetGenericTypeDefinition() == typeof(List<>)
					&& IsSerializable(t.GetGenericArguments()[0], false);
			}
			return IsSerializableClass(t);
		}

		static bool IsSerializableClass(Type t) {
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.IsAbstract || t.IsInterface || t.IsPointer) return false;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			string ns = t.Namespace ?? "";
			return !(ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal) || ns.StartsWith("Microsoft", StringComparison.Ordinal));
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map) {
			foreach (FieldInfo f in SerializedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map) {
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array) {
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			Type t = value.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) list.Add(CopyValue(item, map));
				return list;
			}
			if (t.IsValueType || value is string) return value;
			// A serializable class value is copied shallowly, so its reference fields stay shared
			// with the original; Unity serializes such a value field by field and gives the clone
			// its own copy.
			return s_MemberwiseClone.Invoke(value, null);
		}
	}
}
