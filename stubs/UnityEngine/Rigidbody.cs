// Part of the UnityEngine stand-in for the engine that can't be had here: a body moved by Physics.Simulate.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }
		// Acceleration gathered by AddRelativeForce (mass 1), used up by the next Simulate.
		internal Vector3 mAcceleration;

		public bool freezeRotation
		{
			get { return constraints == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? RigidbodyConstraints.FreezeRotation : RigidbodyConstraints.None; }
		}

		public void AddRelativeForce(Vector3 force) { mAcceleration += transform.rotation * force; }
	}
}
