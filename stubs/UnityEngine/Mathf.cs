// Part of the UnityEngine stand-in (Unity can't be had here): Mathf helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = MathF.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Abs(float f) => MathF.Abs(f);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Tan(float f) => MathF.Tan(f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Pow(float f, float p) => MathF.Pow(f, p);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float MoveTowards(float current, float target, float maxDelta) => Abs(target - current) <= maxDelta ? target : current + Sign(target - current) * maxDelta;
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
		/// <summary>
		/// Only this int overload is here, while Unity's Mathf also has Min for floats and for
		/// several values.
		/// </summary>
		public static int Min(int a, int b) => a < b ? a : b;
	}
}
