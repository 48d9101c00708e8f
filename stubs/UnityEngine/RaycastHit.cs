// Part of the UnityEngine stand-in for the engine that can't be had here: what a raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
		// The rigidbody's transform when there is one, as Unity.
		public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
	}
}
