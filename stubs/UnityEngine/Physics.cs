// A plain stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// Queries on the enabled collider boxes of active objects. Triggers are hit too.
	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

		// The nearest box the ray enters within maxDistance; a box holding the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance, t;
			Vector3 n;
			foreach (Collider c in Live(layerMask))
				if (Cast(origin, d, c.min, c.max, out t, out n) && t >= 0f && t <= best) {
					best = t;
					hitInfo.collider = c;
					hitInfo.point = origin + d * t;
					hitInfo.normal = n;
				}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Live(layerMask)) {
				Vector3 lo = c.min, hi = c.max;
				Vector3 p = new Vector3(Clamp(position.x, lo.x, hi.x), Clamp(position.y, lo.y, hi.y), Clamp(position.z, lo.z, hi.z));
				if (Vector3.Distance(p, position) <= radius) found.Add(c);
			}
			return found.ToArray();
		}

		// Every box the sphere touches along the ray up to maxDistance (the box grown by the radius);
		// one it touches at the start has distance 0, point zero and normal against the ray.
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 grow = new Vector3(radius, radius, radius), n;
			float t;
			foreach (Collider c in Live(DefaultRaycastLayers))
				if (Cast(ray.origin, ray.direction, c.min - grow, c.max + grow, out t, out n) && t <= maxDistance) {
					RaycastHit h = new RaycastHit();
					h.collider = c;
					h.point = t > 0f ? ray.origin + ray.direction * t - n * radius : Vector3.zero;
					h.normal = t > 0f ? n : -ray.direction;
					hits.Add(h);
				}
			return hits.ToArray();
		}

		internal static List<Collider> Live(int layerMask)
		{
			List<Collider> live = new List<Collider>();
			foreach (Collider c in EngineLoop.All<Collider>())
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0) live.Add(c);
			return live;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 a0 = a.min, a1 = a.max, b0 = b.min, b1 = b.max;
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}

		static float Clamp(float v, float lo, float hi) { return v < lo ? lo : (v > hi ? hi : v); }

		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : (i == 1 ? v.y : v.z); }

		// Slab test of the line o + d t against a box: t is where it enters (negative when o is inside),
		// n the normal of the face it enters by. False when the line misses or the box is behind.
		static bool Cast(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float t, out Vector3 n)
		{
			float tIn = float.NegativeInfinity, tOut = float.PositiveInfinity;
			int axis = 0;
			float sign = 0f;
			for (int i = 0; i < 3; i++) {
				float oi = Axis(o, i), di = Axis(d, i), l = Axis(lo, i), h = Axis(hi, i);
				if (System.Math.Abs(di) < 1e-8f) {
					if (oi < l || oi > h) { t = 0f; n = Vector3.zero; return false; }
					continue;
				}
				float t1 = (l - oi) / di, t2 = (h - oi) / di;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tIn) { tIn = t1; axis = i; sign = di > 0f ? -1f : 1f; }
				if (t2 < tOut) tOut = t2;
			}
			t = tIn;
			n = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
			return tIn <= tOut && tOut >= 0f;
		}
	}
}
