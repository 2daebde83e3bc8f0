// Stand-in for the Unity engine (headless, no drawing): colliders as boxes, ray casts and mouse picking.
using System;

namespace UnityEngine {

	public class Collider : Component {
		bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		internal virtual Vector3 BoxCenter { get { return Vector3.zero; } }
		internal virtual Vector3 BoxSize { get { return Vector3.one; } }

		internal override void CopyEngineState(Component source) { m_Enabled = ((Collider)source).m_Enabled; }
	}

	public class BoxCollider : Collider {
		public Vector3 size { get; set; } = Vector3.one;

		internal override Vector3 BoxSize { get { return size; } }

		internal override void CopyEngineState(Component source) {
			base.CopyEngineState(source);
			BoxCollider b = (BoxCollider)source;
			size = b.size;
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray) {
			foreach (Collider c in Engine.s_Colliders)
				if (Usable(c) && Intersect(c, ray, out _)) return true;
			return false;
		}

		// The nearest enabled live collider in front of the ray start, or null.
		internal static Collider Nearest(Ray ray) {
			Collider best = null;
			float bestDistance = float.PositiveInfinity;
			foreach (Collider c in Engine.s_Colliders) {
				if (Usable(c) && Intersect(c, ray, out float d) && d < bestDistance) {
					best = c;
					bestDistance = d;
				}
			}
			return best;
		}

		static bool Usable(Collider c) { return !c.m_Destroyed && c.enabled && c.gameObject.IsLive; }

		// The box in the object's local space, placed by its world position, rotation and lossy scale.
		internal static bool Intersect(Collider c, Ray ray, out float distance) {
			distance = 0f;
			Transform t = c.transform;
			Vector3 s = t.lossyScale;
			if (s.x == 0f || s.y == 0f || s.z == 0f) return false;
			Quaternion inverse = Quaternion.Inverse(t.rotation);
			Vector3 o = inverse * (ray.origin - t.position), d = inverse * ray.direction;
			Vector3 center = c.BoxCenter, size = c.BoxSize;
			double near = double.NegativeInfinity, far = double.PositiveInfinity;
			if (!Slab(o.x / s.x, d.x / s.x, center.x, size.x, ref near, ref far)) return false;
			if (!Slab(o.y / s.y, d.y / s.y, center.y, size.y, ref near, ref far)) return false;
			if (!Slab(o.z / s.z, d.z / s.z, center.z, size.z, ref near, ref far)) return false;
			if (near < 0) return false;
			distance = (float)near;
			return true;
		}

		// Narrows [near, far] to where the ray is between the box's two faces on one axis.
		static bool Slab(double origin, double dir, float center, float size, ref double near, ref double far) {
			double min = center - Math.Abs(size) / 2.0, max = center + Math.Abs(size) / 2.0;
			if (Math.Abs(dir) < 1e-12) return origin >= min && origin <= max;
			double t1 = (min - origin) / dir, t2 = (max - origin) / dir;
			if (t1 > t2) { double tmp = t1; t1 = t2; t2 = tmp; }
			if (t1 > near) near = t1;
			if (t2 < far) far = t2;
			return near <= far;
		}
	}
}
