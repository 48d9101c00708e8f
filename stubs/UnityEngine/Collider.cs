// Part of the UnityEngine stand-in for the engine that can't be had here: base of the shapes Physics knows.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;

		// Rigidbody on this object or the nearest parent, as Unity's compound bodies.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		// World axis-aligned box around the shape (rotation and lossy scale applied).
		public abstract Bounds bounds { get; }

		// Distance along ray (direction normalized) to the surface; false if missed.
		internal abstract bool Cast(Ray ray, out float distance);

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			if (!Cast(ray, out d) || d > distance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this };
			return true;
		}
	}
}
