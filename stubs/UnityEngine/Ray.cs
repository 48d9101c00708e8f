// Part of the UnityEngine stand-in (Unity can't be had here): Ray value type.
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 mDirection;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; mDirection = direction.normalized; }

		public Vector3 origin { get; set; }
		public Vector3 direction { get => mDirection; set => mDirection = value.normalized; }

		public Vector3 GetPoint(float distance) => origin + mDirection * distance;
	}
}
