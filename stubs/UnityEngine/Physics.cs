// Stand-in for the Unity engine's physics, plain: every collider is an axis-aligned box of its size
// around its object; Raycast finds the nearest solid box a ray enters; CharacterController.Move stops
// on top of a box below its middle, lifting it out of one it sank into; an overlap that starts with a
// trigger box calls OnTriggerEnter on both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 min => transform.position - size / 2;
		internal Vector3 max => transform.position + size / 2;

		internal bool Overlaps (Collider other, Vector3 at)
		{
			Vector3 d = at - other.transform.position, reach = (size + other.size) / 2;
			return Math.Abs (d.x) < reach.x && Math.Abs (d.y) < reach.y && Math.Abs (d.z) < reach.z;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			if (!enabled)
				return;
			Vector3 p = transform.position + motion;
			float middle = transform.position.y;
			isGrounded = false;
			if (motion.y <= 0)
				foreach (var c in Physics.Colliders ())
					if (!c.isTrigger && c.gameObject != gameObject && Overlaps (c, new Vector3 (p.x, c.transform.position.y, p.z))
						&& middle >= c.max.y - 0.01f && p.y - size.y / 2 <= c.max.y + 0.001f) {
						p.y = c.max.y + size.y / 2;
						isGrounded = true;
					}
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static List<Collider> Colliders () => World.Each<Collider> ().ToList ();

		// Trigger boxes, and boxes that hold the origin, are passed over.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = default;
			Vector3 d = direction.normalized;
			foreach (var c in Colliders ().Where (c => !c.isTrigger)) {
				float enter = 0, leave = float.PositiveInfinity;
				bool inside = true;
				for (int a = 0; a < 3; a++) {
					float o = origin [a], v = d [a], lo = c.min [a], hi = c.max [a];
					inside &= o > lo && o < hi;
					if (Math.Abs (v) < 1e-9f) {
						if (o < lo || o > hi)
							enter = float.PositiveInfinity;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					enter = Math.Max (enter, Math.Min (t1, t2));
					leave = Math.Min (leave, Math.Max (t1, t2));
				}
				if (!inside && enter <= leave && enter <= maxDistance && (hit.collider == null || enter < hit.distance))
					hit = new RaycastHit { point = origin + d * enter, distance = enter, collider = c };
			}
			return hit.collider != null;
		}

		// After each fixed step: pairs that began to overlap, one of them a trigger.
		internal static void Step ()
		{
			var all = Colliders ();
			var now = new HashSet<(Collider, Collider)> ();
			var entered = new List<(Collider a, Collider b)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps (b, a.transform.position) && now.Add ((a, b)) && !touching.Contains ((a, b)))
						entered.Add ((a, b));
				}
			touching = now;
			foreach (var (a, b) in entered) {
				a.SendMessage ("OnTriggerEnter", b);
				b.SendMessage ("OnTriggerEnter", a);
			}
		}
	}
}
