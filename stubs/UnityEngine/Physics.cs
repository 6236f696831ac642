// Stand-in of the Unity engine (plain physics: bodies, axis-aligned box colliders, contacts, raycasts), for running the scripts without Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (dt / mass); break;
				case ForceMode.Acceleration: velocity += force * dt; break;
				case ForceMode.Impulse: velocity += force / mass; break;
			}
		}
		/// <summary>
		/// The position is ignored, so the body never starts to spin; Unity's AddForceAtPosition
		/// also adds torque when the point is off the centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { AddForce(force, mode); }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		/// <summary>
		/// A collider type without its own bounds is a zero-size box at the object's position here,
		/// while Unity's bounds cover the collider's shape.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>
		/// Rotation is ignored: the box stays axis-aligned in world space and its size is scaled by
		/// the absolute lossy scale, while Unity's bounds enclose the rotated box.
		/// </summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				var abs = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, abs));
			}
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return rigidbody ? rigidbody.transform : collider ? collider.transform : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		const float Touch = 0.01f;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static void Reset() { contacts.Clear(); }

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject g in Engine.Objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
			return list;
		}

		// Overlap depth along each axis (negative: apart by that much).
		static Vector3 Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return new Vector3(Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x),
				Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y), Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z));
		}

		/// One step: bodies move, are pushed out of solids, then contact messages go out.
		internal static void Simulate(float dt)
		{
			List<Collider> cols = Colliders();
			var bodies = new List<Rigidbody>();
			foreach (GameObject g in Engine.Objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is Rigidbody rb && !rb.isKinematic) bodies.Add(rb);
			// Bodies are only moved and then pushed out along the axis of least overlap, with no
			// rotation, friction or bounce as in Unity's solver.
			foreach (Rigidbody rb in bodies)
			{
				Vector3 v = rb.velocity;
				if (rb.useGravity) v += gravity * dt;
				if (rb.drag > 0) v *= Math.Max(0f, 1f - rb.drag * dt);
				rb.transform.position += v * dt;
				foreach (Collider a in cols)
				{
					if (a.isTrigger || a.attachedRigidbody != rb) continue;
					foreach (Collider b in cols)
					{
						if (b.isTrigger || b.attachedRigidbody == rb) continue;
						Bounds ab = a.bounds, bb = b.bounds;
						Vector3 o = Overlap(ab, bb);
						if (o.x <= 0 || o.y <= 0 || o.z <= 0) continue;
						int axis = o.x < o.y ? (o.x < o.z ? 0 : 2) : (o.y < o.z ? 1 : 2);
						float sign = ab.center[axis] < bb.center[axis] ? -1f : 1f;
						Vector3 push = Vector3.zero;
						push[axis] = sign * o[axis];
						rb.transform.position += push;
						if (v[axis] * sign < 0) v[axis] = 0;
					}
				}
				rb.velocity = v;
			}

			var now = new HashSet<(Collider, Collider)>();
			var bounds = new Bounds[cols.Count];
			var rbs = new Rigidbody[cols.Count];
			for (int i = 0; i < cols.Count; i++) { bounds[i] = cols[i].bounds; rbs[i] = cols[i].attachedRigidbody; }
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					if ((rbs[i] == null && rbs[j] == null) || (rbs[i] != null && rbs[i] == rbs[j])) continue;
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					float need = trigger ? 0f : -Touch;
					Vector3 o = Overlap(bounds[i], bounds[j]);
					if (o.x > need && o.y > need && o.z > need) now.Add((cols[i], cols[j]));
				}
			foreach (var p in now) Contact(p.Item1, p.Item2, contacts.Contains(p) ? "Stay" : "Enter");
			foreach (var p in contacts)
				if (!now.Contains(p) && Alive(p.Item1) && Alive(p.Item2)) Contact(p.Item1, p.Item2, "Exit");
			contacts = now;
		}

		static bool Alive(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Tell(a, "OnTrigger" + phase, b);
				Tell(b, "OnTrigger" + phase, a);
				return;
			}
			Bounds ab = a.bounds, bb = b.bounds;
			Vector3 lo = Vector3.Max(ab.min, bb.min), hi = Vector3.Min(ab.max, bb.max);
			Vector3 point = (lo + hi) * 0.5f;
			// Each collision reports a single contact point at the centre of the two boxes'
			// overlap, while Unity gives the actual contact points.
			Tell(a, "OnCollision" + phase, new Collision { collider = b, contacts = new[] { new ContactPoint { point = point } } });
			Tell(b, "OnCollision" + phase, new Collision { collider = a, contacts = new[] { new ContactPoint { point = point } } });
		}

		static void Tell(Collider self, string message, object arg)
		{
			if (!self) return;
			Engine.Send(self.gameObject, message, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb && rb.gameObject != self.gameObject) Engine.Send(rb.gameObject, message, arg);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}
		/// The nearest box that the ray enters within maxDistance (boxes holding the origin are not hit).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					float o = ray.origin[k], d = ray.direction[k], lo = b.min[k], hi = b.max[k];
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					tmin = Math.Max(tmin, t1);
					tmax = Math.Min(tmax, t2);
					miss = tmin > tmax;
				}
				if (miss || tmin < 0 || tmin > best) continue;
				best = tmin;
				found = true;
				hitInfo = new RaycastHit { collider = c };
			}
			return found;
		}
	}
}
