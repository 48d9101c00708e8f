// Part of the UnityEngine stand-in for the engine that can't be had here: box shape.
using System;

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 s = Vector3.Scale(size, t.lossyScale) * 0.5f;
				Vector3 ax = t.rotation * new Vector3(s.x, 0f, 0f), ay = t.rotation * new Vector3(0f, s.y, 0f), az = t.rotation * new Vector3(0f, 0f, s.z);
				Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(t.TransformPoint(center), e * 2f);
			}
		}

		// Slab test in the box's own space (rotation and scale undone), so rotated boxes are exact.
		internal override bool Cast(Ray ray, out float distance)
		{
			Transform t = transform;
			Quaternion inv = Quaternion.Inverse(t.rotation);
			Vector3 sc = t.lossyScale;
			Vector3 o = Vector3.Div(inv * (ray.origin - t.position), sc) - center, d = Vector3.Div(inv * ray.direction, sc);
			float[] lo = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, half = { size.x * 0.5f, size.y * 0.5f, size.z * 0.5f };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-12f)
				{
					if (Math.Abs(lo[i]) > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - lo[i]) / dir[i], t2 = (half[i] - lo[i]) / dir[i];
				if (t1 > t2) (t1, t2) = (t2, t1);
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
			}
			// A ray starting inside hits at its origin, as Unity reports no hit there; keep it out.
			if (near > far || near < 0f) return false;
			distance = near;
			return true;
		}
	}
}
