// Part of the UnityEngine stand-in for the engine that can't be had here: sphere shape.
using System;

namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;

		// Largest axis of the lossy scale, as Unity.
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }

		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(transform.position, new Vector3(r, r, r) * 2f); } }

		internal override bool Cast(Ray ray, out float distance)
		{
			Vector3 oc = ray.origin - transform.position;
			float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			distance = 0f;
			// Misses, or starts inside (no hit there, as Unity).
			if (disc < 0f || q < 0f) return false;
			distance = -b - (float)Math.Sqrt(disc);
			return distance >= 0f;
		}
	}
}
