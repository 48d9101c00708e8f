// Part of the UnityEngine stand-in (Unity can't be had here): Vector4 value type.
using System;

namespace UnityEngine
{
	// Conversions to and from Color live in Color, as in Unity.
	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Lands exactly on target once within maxDistanceDelta.
		public static Vector4 MoveTowards(Vector4 current, Vector4 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z, dw = target.w - current.w;
			float m = MathF.Sqrt(dx * dx + dy * dy + dz * dz + dw * dw);
			if (m <= maxDistanceDelta || m == 0f) return target;
			float f = maxDistanceDelta / m;
			return new Vector4(current.x + dx * f, current.y + dy * f, current.z + dz * f, current.w + dw * f);
		}
	}
}
