// Stand-in for the Unity engine (UnityEngine): colliders, raycasts against oriented boxes and spheres, and trigger enter/stay/exit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// <summary>
		/// SphereCollider keeps this, so in this stub its bounds are a zero-size box at the
		/// transform position, unlike Unity, where they enclose the sphere.
		/// </summary>
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		// Local-space ray test: returns the parameter t and the hit's texture coordinate.
		internal virtual bool LocalRaycast(Vector3 o, Vector3 d, out float t, out Vector2 uv) { t = 0; uv = Vector2.zero; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 h = size * 0.5f, lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					var c = center + new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z);
					var w = transform.TransformPoint(c);
					lo = Vector3.Min(lo, w);
					hi = Vector3.Max(hi, w);
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}

		internal override bool LocalRaycast(Vector3 o, Vector3 d, out float t, out Vector2 uv)
		{
			t = 0; uv = Vector2.zero;
			Vector3 min = center - size * 0.5f, max = center + size * 0.5f;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-12f)
				{
					if (oo[i] < lo[i] || oo[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
				if (t1 > t2) (t1, t2) = (t2, t1);
				if (t1 > tNear) { tNear = t1; axis = i; }
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (axis < 0 || tNear < 0) return false; // starts inside (or behind): ignored
			t = tNear;
			Vector3 p = o + d * t;
			float U(float v, float a, float b) => b - a > 0 ? Mathf.Clamp01((v - a) / (b - a)) : 0;
			// Box hits get a texture coordinate from the struck face here, while Unity fills
			// textureCoord only for MeshCollider hits and gives zero otherwise.
			if (axis == 2) uv = new Vector2(U(p.x, min.x, max.x), U(p.y, min.y, max.y));
			else if (axis == 0) uv = new Vector2(U(p.z, min.z, max.z), U(p.y, min.y, max.y));
			else uv = new Vector2(U(p.x, min.x, max.x), U(p.z, min.z, max.z));
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;

		internal override bool LocalRaycast(Vector3 o, Vector3 d, out float t, out Vector2 uv)
		{
			t = 0; uv = Vector2.zero;
			Vector3 m = o - center;
			float a = Vector3.Dot(d, d), b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - radius * radius, disc = b * b - a * c;
			if (a < 1e-12f || c < 0 || disc < 0) return false; // starts inside, or misses
			t = (-b - Mathf.Sqrt(disc)) / a;
			return t >= 0;
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		static HashSet<(Collider, Collider)> previous = new HashSet<(Collider, Collider)>();
		internal static void Reset() => previous = new HashSet<(Collider, Collider)>();

		static List<Collider> Live() => Engine.Scene().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<RaycastHit>();
			Vector3 wd = ray.direction;
			foreach (var c in Live())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				var tr = c.transform;
				Vector3 lo = tr.InverseTransformPoint(ray.origin), ld = tr.InverseTransformVector(wd);
				if (!c.LocalRaycast(lo, ld, out float t, out Vector2 uv) || t > maxDistance) continue;
				hits.Add(new RaycastHit { collider = c, distance = t, textureCoord = uv });
			}
			// Hits are sorted nearest first in this stub, while Unity leaves the order of
			// RaycastAll results undefined.
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var all = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = all.Length > 0 ? all[0] : default;
			return all.Length > 0;
		}

		// Called by Engine.Step: compares overlapping pairs (at least one trigger) with the previous step.
		internal static void StepTriggers()
		{
			var cols = Live();
			var bounds = cols.Select(c => c.bounds).ToList();
			var now = new HashSet<(Collider, Collider)>();
			var order = new List<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					// Only one trigger is needed for a pair here, while Unity also needs a
					// Rigidbody on one of the two before it sends trigger messages.
					if (ReferenceEquals(a.gameObject, b.gameObject) || !(a.isTrigger || b.isTrigger)) continue;
					if (!bounds[i].Intersects(bounds[j])) continue;
					var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
					now.Add(key);
					order.Add(key);
				}
			foreach (var (a, b) in previous.Where(p => !now.Contains(p)).ToList())
			{
				Engine.SendTrigger(a.gameObject, "OnTriggerExit", b);
				Engine.SendTrigger(b.gameObject, "OnTriggerExit", a);
			}
			foreach (var (a, b) in order)
			{
				string m = previous.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Engine.SendTrigger(a.gameObject, m, b);
				Engine.SendTrigger(b.gameObject, m, a);
			}
			previous = now;
		}
	}
}
