// Part of the UnityEngine stand-in for the engine that can't be had here: the other side of a contact.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody => collider.attachedRigidbody;
		public Transform transform => rigidbody != null ? rigidbody.transform : collider.transform;
		public GameObject gameObject => transform.gameObject;
		public Vector3 relativeVelocity { get; internal set; }
	}
}
