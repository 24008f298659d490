// A stand-in for the Unity engine, not Unity: colliders (spheres and axis-aligned boxes), gravity,
// collisions checked along each mover's path since the last step, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		internal virtual float Radius => -1;
		internal virtual Vector3 Half => new Vector3(0.5f, 0.5f, 0.5f);
		internal Vector3 World => transform.position + transform.rotation * center;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius => radius;
		internal override Vector3 Half => new Vector3(radius, radius, radius);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// The box stays aligned with the world axes here whatever the transform's rotation, where
		/// Unity's box turns with its object.
		/// </summary>
		internal override Vector3 Half => size * 0.5f;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static Dictionary<Collider, Vector3> last = new Dictionary<Collider, Vector3>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear() { last.Clear(); touching.Clear(); }

		internal static void Step(float dt)
		{
			var live = Engine.Live().ToList();
			foreach (var body in live.SelectMany(g => g.GetComponents<Rigidbody>()))
			{
				if (body.useGravity) body.velocity.y -= 9.81f * dt;
				// Bodies pass through colliders here, as no contact pushes them apart or changes
				// their velocity, unlike Unity's solver.
				body.transform.position += body.velocity * dt;
			}
			foreach (var agent in live.SelectMany(g => g.GetComponents<NavMeshAgent>())) agent.Step(dt);

			var cols = live.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
			var now = cols.ToDictionary(c => c, c => c.World);
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (!a.enabled || !b.enabled || a.Dead || b.Dead || a.transform.root == b.transform.root) continue;
					Vector3 a1 = now[a], b1 = now[b];
					Vector3 a0 = last.TryGetValue(a, out var pa) ? pa : a1, b0 = last.TryGetValue(b, out var pb) ? pb : b1;
					bool overlap = Sweep(a1 - b1, a1 - b1, a, b) >= 0;
					bool known = touching.Contains((a, b)) || touching.Contains((b, a));
					if (known) { if (!overlap) { touching.Remove((a, b)); touching.Remove((b, a)); } continue; }
					float t = overlap ? 1 : a0 == a1 && b0 == b1 ? -1 : Sweep(a0 - b0, a1 - b1, a, b);
					if (t < 0) continue;
					if (overlap) touching.Add((a, b));
					Vector3 at = a0 + (a1 - a0) * t, bt = b0 + (b1 - b0) * t;
					// OnCollisionEnter goes to any two colliders that meet here, with or without a
					// Rigidbody, where Unity sends it only when one of them has a non-kinematic
					// Rigidbody.
					Hit(a, b, Closest(b, bt, at));
					Hit(b, a, Closest(a, at, bt));
				}
			last = now;
		}

		static void Hit(Collider self, Collider other, Vector3 point)
		{
			if (!self.Dead) Engine.Send(self.gameObject, "OnCollisionEnter",
				new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point } } });
		}

		static Vector3 Closest(Collider c, Vector3 centre, Vector3 p)
		{
			if (c.Radius >= 0) return centre + (p - centre).normalized * c.Radius;
			Vector3 h = c.Half;
			return new Vector3(Math.Clamp(p.x, centre.x - h.x, centre.x + h.x), Math.Clamp(p.y, centre.y - h.y, centre.y + h.y), Math.Clamp(p.z, centre.z - h.z, centre.z + h.z));
		}

		/// <summary>When (0 to 1) a's centre, moving from s0 to s1 relative to b's, first touches b; -1 if never.</summary>
		static float Sweep(Vector3 s0, Vector3 s1, Collider a, Collider b)
		{
			if (a.Radius >= 0 && b.Radius >= 0) return SegmentSphere(s0, s1 - s0, a.Radius + b.Radius, 1);
			return SegmentBox(s0, s1 - s0, a.Half + b.Half, 1);
		}

		static float SegmentSphere(Vector3 o, Vector3 d, float r, float max)
		{
			float c = o.x * o.x + o.y * o.y + o.z * o.z - r * r;
			if (c <= 0) return 0;
			float a = d.x * d.x + d.y * d.y + d.z * d.z, b = 2 * (o.x * d.x + o.y * d.y + o.z * d.z);
			float disc = b * b - 4 * a * c;
			if (a < 1e-12f || disc < 0) return -1;
			float t = (-b - (float)Math.Sqrt(disc)) / (2 * a);
			return t >= 0 && t <= max ? t : -1;
		}

		static float SegmentBox(Vector3 o, Vector3 d, Vector3 h, float max)
		{
			float lo = 0, hi = max;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int k = 0; k < 3; k++)
			{
				if (Math.Abs(ds[k]) < 1e-9f) { if (Math.Abs(os[k]) > hs[k]) return -1; continue; }
				float t1 = (-hs[k] - os[k]) / ds[k], t2 = (hs[k] - os[k]) / ds[k];
				lo = Math.Max(lo, Math.Min(t1, t2)); hi = Math.Min(hi, Math.Max(t1, t2));
				if (lo > hi) return -1;
			}
			return lo;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = default;
			float best = maxDistance;
			foreach (var c in Engine.Live().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled))
			{
				Vector3 o = ray.origin - c.World;
				bool inside = c.Radius >= 0 ? o.magnitude <= c.Radius : Math.Abs(o.x) <= c.Half.x && Math.Abs(o.y) <= c.Half.y && Math.Abs(o.z) <= c.Half.z;
				if (inside) continue;
				float t = c.Radius >= 0 ? SegmentSphere(o, ray.direction, c.Radius, best) : SegmentBox(o, ray.direction, c.Half, best);
				if (t < 0 || t > best) continue;
				best = t;
				hit = new RaycastHit { transform = c.transform, collider = c, point = ray.origin + ray.direction * t, distance = t };
			}
			return hit.collider != null;
		}
	}
}
