// Stand-in for the Unity engine (UnityEngine, Unity 4 API): plain physics. Not Unity's code; a
// plain stand-in written from what src/ calls. Colliders are axis-aligned boxes; a body falls,
// moves by its velocity and is pushed out of solid colliders that have no rigidbody; touches start
// OnTriggerEnter or OnCollisionEnter on both sides.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal void Bounds (out Vector3 min, out Vector3 max) {
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			var half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - half;
			max = c + half;
		}

		/// <summary>
		/// The rigidbody of this collider's own object, if any.
		/// </summary>
		internal Rigidbody body { get { return gameObject.rigidbody; } }
	}

	public sealed class BoxCollider : Collider { }

	public sealed class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void MovePosition (Vector3 position) { this.position = position; }
	}

	public sealed class Collision {
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.body; } }
	}

	public struct RaycastHit {
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.body; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<long> touching = new HashSet<long>();

		static List<Collider> Colliders () {
			var list = new List<Collider>();
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is Collider && !c.destroyed) list.Add((Collider)c);
			}
			return list;
		}

		/// <summary>
		/// Moves the bodies, then reports the touches that began and pushes bodies out of solids.
		/// </summary>
		internal static void Step (float dt) {
			List<Collider> colliders = Colliders();
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody body = go.activeInHierarchy ? go.rigidbody : null;
				if (body == null || body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				body.position += body.velocity * dt;
			}
			var now = new HashSet<long>();
			var began = new List<Collider[]>();
			foreach (Collider a in colliders) {
				if (a.body == null) continue;
				foreach (Collider b in colliders) {
					if (a.gameObject == b.gameObject || (b.body != null && b.id < a.id) || !Overlap(a, b)) continue;
					long key = (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id);
					now.Add(key);
					if (!touching.Contains(key)) began.Add(new[] { a, b });
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Collider a in colliders) {
				if (a.isTrigger || a.body == null || a.body.isKinematic) continue;
				foreach (Collider b in colliders) {
					if (!b.isTrigger && b.body == null && b.gameObject != a.gameObject) PushOut(a, b);
				}
			}
			foreach (Collider[] pair in began) {
				bool trigger = pair[0].isTrigger || pair[1].isTrigger;
				Tell(pair[0], pair[1], trigger);
				Tell(pair[1], pair[0], trigger);
			}
		}

		static void Tell (Collider to, Collider other, bool trigger) {
			if (!to.gameObject.activeInHierarchy) return;
			object argument = trigger ? (object)other : new Collision { collider = other };
			foreach (Component c in to.gameObject.components.ToArray()) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Engine.Call((MonoBehaviour)c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", argument);
			}
		}

		static bool Overlap (Collider a, Collider b) {
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>
		/// Pushes the body of a out of b along the axis of least overlap, and stops it along that axis.
		/// </summary>
		static void PushOut (Collider a, Collider b) {
			if (!Overlap(a, b)) return;
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			float[] push = { bmax.x - amin.x, bmin.x - amax.x, bmax.y - amin.y, bmin.y - amax.y };
			int best = 0;
			for (int i = 1; i < push.Length; i++) if (Math.Abs(push[i]) < Math.Abs(push[best])) best = i;
			Rigidbody body = a.body;
			Vector3 p = body.position, v = body.velocity;
			if (best < 2) {
				p.x += push[best];
				v.x = 0;
			} else {
				p.y += push[best];
				v.y = 0;
			}
			body.position = p;
			body.velocity = v;
		}

		/// <summary>
		/// The nearest collider that the ray enters; one that the ray starts inside is passed over.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			Vector3 d = Vector3.Normalize(direction);
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders()) {
				Vector3 min, max;
				c.Bounds(out min, out max);
				float enter = float.MinValue, exit = float.MaxValue;
				if (!Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit) || !Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit)
					|| !Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit)) continue;
				// A small tolerance keeps a box whose face the ray starts on.
				if (enter < -1e-4f || exit < enter || enter >= nearest) continue;
				nearest = enter;
				hitInfo.distance = Math.Max(0, enter);
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}

		static bool Slab (float o, float d, float min, float max, ref float enter, ref float exit) {
			if (d == 0) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return true;
		}
	}
}
