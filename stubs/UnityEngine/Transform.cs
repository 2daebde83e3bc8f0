// Stand-in for the Unity engine (headless, no drawing): Transform, local and world values composed through the parent chain.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		internal Transform() { }

		// Like Unity's `transform.parent = x`: the world position, rotation and scale stay.
		public Transform parent {
			get { return m_Parent; }
			set {
				if (ReferenceEquals(value, m_Parent)) return;
				for (Transform t = value; (object)t != null; t = t.m_Parent)
					if (ReferenceEquals(t, this)) return;
				Vector3 position = this.position, scale = lossyScale;
				Quaternion rotation = this.rotation;
				AttachTo(value);
				this.position = position;
				this.rotation = rotation;
				Vector3 parentScale = (object)value == null ? Vector3.one : value.lossyScale;
				m_LocalScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
			}
		}

		// Sets the parent without keeping world values (the local values stay).
		internal void AttachTo(Transform parent) {
			if ((object)m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if ((object)parent != null) parent.m_Children.Add(this);
		}

		public Vector3 localPosition {
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation {
			get { return m_LocalRotation; }
			set { m_LocalRotation = Quaternion.Normalized(value); }
		}

		public Vector3 localScale {
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles {
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position {
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set {
				Quaternion q = Quaternion.Normalized(value);
				m_LocalRotation = (object)m_Parent == null ? q : Quaternion.Normalized(Quaternion.Inverse(m_Parent.rotation) * q);
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale {
			// Multiplies the scales axis by axis and ignores the parents' rotations. Unity derives
			// lossyScale from the world matrix, so the two can differ under a rotated parent with
			// non-uniform scale.
			get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}


		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 v = m_LocalRotation * Vector3.Scale(m_LocalScale, point) + m_LocalPosition;
			return (object)m_Parent == null ? v : m_Parent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 v = (object)m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
			v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
			return new Vector3(Divide(v.x, m_LocalScale.x), Divide(v.y, m_LocalScale.y), Divide(v.z, m_LocalScale.z));
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
	}
}
