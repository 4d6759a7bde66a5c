// Stand-in for the engine's physics (UnityEngine): spheres and axis-aligned boxes, rays, overlaps,
// trigger and collision messages, and rigidbodies with gravity and drag.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 Center => transform.position;
		internal virtual float Radius => 0;
		internal virtual Vector3 Half => Vector3.zero;

		/// <summary>The point of this shape nearest to p (p itself when inside).</summary>
		internal Vector3 Closest(Vector3 p)
		{
			Vector3 c = Center, h = Half;
			var q = new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
			float d = Vector3.Distance(p, q);
			return d > Radius ? q + (p - q) * (Radius / d) : p;
		}

		internal bool Inside(Vector3 p) => Vector3.Distance(Closest(p), p) < 1e-4f;

		/// <summary>Where a ray from outside enters this shape, as a distance along dir, else -1.</summary>
		internal float Enter(Vector3 origin, Vector3 dir)
		{
			if (Inside(origin))
				return -1;
			if (Radius > 0)
			{
				Vector3 oc = origin - Center;
				float b = Vector3.Dot(oc, dir), disc = b * b - Vector3.Dot(oc, oc) + Radius * Radius;
				float t = -b - (float)System.Math.Sqrt(System.Math.Max(disc, 0));
				return disc < 0 || t < 0 ? -1 : t;
			}
			float near = float.MinValue, far = float.MaxValue;
			Vector3 lo = Center - Half, hi = Center + Half;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, d = i == 0 ? dir.x : i == 1 ? dir.y : dir.z;
				float l = i == 0 ? lo.x : i == 1 ? lo.y : lo.z, h = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
				if (System.Math.Abs(d) < 1e-9f)
				{
					if (o < l || o > h)
						return -1;
					continue;
				}
				float t1 = (l - o) / d, t2 = (h - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}

		internal Vector3 Normal(Vector3 point)
		{
			if (Radius > 0)
				return (point - Center).normalized;
			Vector3 d = point - Center, h = Half;
			float x = System.Math.Abs(d.x) / h.x, y = System.Math.Abs(d.y) / h.y, z = System.Math.Abs(d.z) / h.z;
			return x >= y && x >= z ? new Vector3(System.Math.Sign(d.x), 0, 0)
				: y >= z ? new Vector3(0, System.Math.Sign(d.y), 0) : new Vector3(0, 0, System.Math.Sign(d.z));
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			if (a.Radius == 0 && b.Radius == 0)
			{
				Vector3 d = a.Center - b.Center, h = a.Half + b.Half;
				return System.Math.Abs(d.x) <= h.x && System.Math.Abs(d.y) <= h.y && System.Math.Abs(d.z) <= h.z;
			}
			if (a.Radius == 0)
				(a, b) = (b, a);
			return Vector3.Distance(b.Closest(a.Center), a.Center) <= a.Radius;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;

		internal override Vector3 Center => transform.position + center;
		internal override float Radius => radius;
	}

	/// <summary>Axis-aligned: the transform's rotation is not applied.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override Vector3 Center => transform.position + center;
		internal override Vector3 Half => size / 2;
	}

	/// <summary>A sphere of its radius around the object.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		internal override float Radius => radius;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		internal Collider collider;

		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.rigidbody;
	}

	/// <summary>The other collider of a contact.</summary>
	public class Collision
	{
		internal Collider collider;
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity += force / mass * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1);

		/// <summary>The stand-in has no spin, so where the force acts doesn't matter.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForce(force);

		public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));

		/// <summary>Pushes away from position (lowered by upwardsModifier), less with distance, none past radius.</summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
		{
			Vector3 from = position - Vector3.up * upwardsModifier, d = transform.position - from;
			float distance = Vector3.Distance(transform.position, position);
			if (radius > 0 && distance > radius)
				return;
			AddForce(d.normalized * force * (radius > 0 ? 1 - distance / radius : 1), mode);
		}
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Scene.objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

		/// <summary>The nearest enabled, non-trigger collider the ray enters within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			Vector3 dir = direction.normalized;
			hitInfo = default;
			float best = maxDistance;
			foreach (var c in Colliders().Where(c => !c.isTrigger))
			{
				float t = c.Enter(origin, dir);
				if (t >= 0 && t <= best)
				{
					best = t;
					Vector3 point = origin + dir * t;
					hitInfo = new RaycastHit { point = point, normal = c.Normal(point), distance = t, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();

		/// <summary>One physics step: bodies move, then pairs that start to overlap are told.</summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (var body in Scene.objects.Where(o => o.activeInHierarchy && !o.dying).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				if (body.useGravity)
					body.velocity += new Vector3(0, -9.81f, 0) * dt;
				body.velocity *= System.Math.Max(0, 1 - body.drag * dt);
				body.transform.position += body.velocity * dt;
			}
			var all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !Collider.Overlap(a, b))
						continue;
					now.Add((a, b));
					if (contacts.Contains((a, b)) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Tell(a.gameObject, "OnTriggerEnter", b);
						Tell(b.gameObject, "OnTriggerEnter", a);
					}
					else if (a.rigidbody || b.rigidbody)
					{
						Tell(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Tell(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			contacts = now;
		}

		static void Tell(GameObject go, string message, object arg)
		{
			foreach (var script in go.components.OfType<MonoBehaviour>().ToList())
				if (!go.dying && go.activeInHierarchy)
					Scene.Send(script, message, arg);
		}
	}
}
