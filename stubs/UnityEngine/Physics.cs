// Stand-in for the Unity engine: plain box physics run in the fixed step. Bodies fall, land on
// static boxes, slide with friction, enter triggers and strike each other. Only the members that
// src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public Vector3 centerOfMass;
		public bool isKinematic, freezeRotation;
		public bool useGravity = true;
		internal bool toppled;

		/// <summary>
		/// Velocity changes at once by force / mass times a fixed 0.02, unlike Unity, where the
		/// default ForceMode.Force applies the force in the next physics step using
		/// Time.fixedDeltaTime.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force / mass * 0.02f; }
	}

	// A box of the object's localScale around its position.
	public sealed class Collider : Component
	{
		public bool isTrigger;
		/// <summary>
		/// The box ignores rotation and parent scale, unlike a Unity collider, which turns and
		/// scales with its transform.
		/// </summary>
		internal Vector3 Min { get { return transform.position - transform.localScale / 2; } }
		internal Vector3 Max { get { return transform.position + transform.localScale / 2; } }
		internal bool Holds(Vector3 p) { return p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y && p.z >= Min.z && p.z <= Max.z; }
	}

	public sealed class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Rigidbody rigidbody;
	}

	public static class Physics
	{
		public const float gravity = -9.81f, friction = 4f;
		static readonly HashSet<(Rigidbody, Collider)> inside = new HashSet<(Rigidbody, Collider)>();
		static readonly HashSet<(Rigidbody, Rigidbody)> touching = new HashSet<(Rigidbody, Rigidbody)>();

		static IEnumerable<Collider> Statics()
		{
			return Engine.Live().Select(g => g.GetComponent<Collider>()).Where(c => c && !c.isTrigger && !c.rigidbody);
		}

		// True when the ray meets a static box that does not hold the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			// Only static, non-trigger boxes without a body are tested, unlike Unity, whose
			// raycast also hits colliders on rigidbodies and, by default, triggers.
			foreach (var c in Statics())
			{
				if (c.Holds(origin)) continue;
				float near = 0, far = distance;
				var o = new[] { origin.x, origin.y, origin.z };
				var d = new[] { direction.x, direction.y, direction.z };
				var lo = new[] { c.Min.x, c.Min.y, c.Min.z };
				var hi = new[] { c.Max.x, c.Max.y, c.Max.z };
				bool hit = true;
				for (int i = 0; i < 3 && hit; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { hit = o[i] >= lo[i] && o[i] <= hi[i]; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					hit = near <= far;
				}
				if (hit) return true;
			}
			return false;
		}

		internal static void Clear() { inside.Clear(); touching.Clear(); }

		internal static void Step(float dt)
		{
			var statics = Statics().ToList();
			var bodies = Engine.Live().Select(g => g.rigidbody).Where(b => b).ToList();
			foreach (var b in bodies.Where(b => !b.isKinematic)) Move(b, dt, statics);

			var triggers = Engine.Live().Select(g => g.GetComponent<Collider>()).Where(c => c && c.isTrigger).ToList();
			// Only the trigger's object gets OnTriggerEnter here; Unity also sends it to the
			// entering collider's object.
			foreach (var b in bodies.Where(b => b.collider))
				foreach (var t in triggers)
				{
					if (!t.Holds(b.transform.position)) inside.Remove((b, t));
					else if (inside.Add((b, t))) Engine.SendAll(t.gameObject, "OnTriggerEnter", b.collider);
				}

			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
				{
					Rigidbody a = bodies[i], b = bodies[j];
					if (!a.collider || !b.collider || !Overlap(a.collider, b.collider)) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b.collider, rigidbody = b });
					Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a.collider, rigidbody = a });
					if (a.velocity.sqrMagnitude < b.velocity.sqrMagnitude) (a, b) = (b, a);
					if (a.velocity.sqrMagnitude > b.velocity.sqrMagnitude && !b.isKinematic) Strike(b, a.velocity);
				}
		}

		// A struck body takes the striker's velocity and topples, turning 90 degrees about x.
		static void Strike(Rigidbody b, Vector3 v)
		{
			b.velocity = v;
			if (b.toppled || b.freezeRotation) return;
			b.toppled = true;
			b.transform.Rotate(new Vector3(-90, 0, 0));
		}

		static void Move(Rigidbody b, float dt, List<Collider> statics)
		{
			Transform t = b.transform;
			Vector3 v = b.velocity;
			if (b.useGravity) v.y += gravity * dt;
			Vector3 p = t.position + v * dt;
			float half = b.collider ? t.localScale.y / 2 : 0;
			float oldBottom = t.position.y - half;
			bool resting = false;
			// Landing on the top of a static box; a small step up lets a growing body stay on top.
			foreach (var s in statics)
			{
				float top = s.Max.y;
				if (v.y > 0 || oldBottom < top - 0.25f || p.y - half >= top || !OverlapXZ(p, t.localScale, s)) continue;
				p.y = top + half;
				v.y = 0;
				resting = true;
			}
			if (resting)
			{
				float k = Math.Max(0, 1 - friction * dt);
				v.x *= k;
				v.z *= k;
			}
			b.velocity = v;
			t.position = p;
		}

		static bool OverlapXZ(Vector3 p, Vector3 size, Collider s)
		{
			return p.x + size.x / 2 > s.Min.x && p.x - size.x / 2 < s.Max.x && p.z + size.z / 2 > s.Min.z && p.z - size.z / 2 < s.Max.z;
		}

		static bool Overlap(Collider a, Collider b)
		{
			return a.Min.x < b.Max.x && a.Max.x > b.Min.x && a.Min.y < b.Max.y && a.Max.y > b.Min.y && a.Min.z < b.Max.z && a.Max.z > b.Min.z;
		}
	}
}
