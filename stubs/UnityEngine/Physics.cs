// Part of the UnityEngine stand-in for the engine that can't be had here: raycasts and the plain per-frame motion.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		// All but the Ignore Raycast layer (2).
		public const int DefaultRaycastLayers = ~4;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		// Collider pairs touching at the end of the last Simulate.
		static HashSet<(Collider, Collider)> mContacts = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in World.Components<Collider>())
			{
				RaycastHit h;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Raycast(ray, out h, distance)) continue;
				if (!found || h.distance < hitInfo.distance) hitInfo = h;
				found = true;
			}
			return found;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		internal static void ResetState()
		{
			mContacts.Clear();
			gravity = new Vector3(0f, -9.81f, 0f);
		}

		// One frame: moving bodies fall and travel, then pairs that began to touch get OnCollisionEnter (on the colliders' objects).
		internal static void Simulate(float dt)
		{
			var moved = new Dictionary<Rigidbody, Vector3>();
			foreach (Rigidbody r in new List<Rigidbody>(World.Components<Rigidbody>()))
			{
				if (r.isKinematic) { r.mAcceleration = Vector3.zero; continue; }
				Vector3 v = r.velocity + r.mAcceleration * dt + (r.useGravity ? gravity * dt : Vector3.zero), step = v * dt;
				r.mAcceleration = Vector3.zero;
				r.velocity = v;
				r.transform.position += step;
				Vector3 w = r.angularVelocity;
				if (!r.freezeRotation && w.sqrMagnitude > 0f)
					r.transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * r.transform.rotation;
				moved[r] = step;
			}

			var cols = new List<(Collider c, Rigidbody r, Bounds b, Vector3 step)>();
			foreach (Collider c in World.Components<Collider>())
			{
				Rigidbody r = c.attachedRigidbody;
				Vector3 step;
				if (!c.enabled) continue;
				cols.Add((c, r, c.bounds, r != null && moved.TryGetValue(r, out step) ? step : Vector3.zero));
			}
			var touching = new HashSet<(Collider, Collider)>();
			var began = new List<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					var a = cols[i];
					var b = cols[j];
					if (!(Moving(a.r) || Moving(b.r)) || !Touch(a.b, a.step, b.b, b.step)) continue;
					touching.Add((a.c, b.c));
					if (!mContacts.Contains((a.c, b.c))) began.Add((a.c, b.c));
				}
			mContacts = touching;

			foreach (var (a, b) in began)
			{
				a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
				b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
			}
		}

		static bool Moving(Rigidbody r) => r != null && !r.isKinematic;

		// Boxes overlap now, or a's box met b's box somewhere on this frame's relative path (so fast bodies can't tunnel).
		static bool Touch(Bounds a, Vector3 stepA, Bounds b, Vector3 stepB)
		{
			if (a.Intersects(b)) return true;
			Vector3 end = a.center - b.center, d = stepA - stepB, start = end - d;
			float len = d.magnitude, dist;
			return len > 1e-6f && new Bounds(Vector3.zero, (a.extents + b.extents) * 2f).IntersectRay(new Ray(start, d), out dist) && dist <= len;
		}
	}
}
