// Part of the UnityEngine stand-in (Unity can't be had here): Vector2 value type.
namespace UnityEngine
{
	// Conversions to and from Vector3 live in Vector3, as in Unity.
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0f, 0f);

		public static bool operator ==(Vector2 a, Vector2 b) { float dx = a.x - b.x, dy = a.y - b.y; return dx * dx + dy * dy < 9.99999944e-11f; }
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	}
}
