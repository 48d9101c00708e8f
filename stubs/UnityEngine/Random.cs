// Part of the UnityEngine stand-in (Unity can't be had here): UnityEngine.Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random mRng = new System.Random();

		// [0,1], both ends inclusive.
		public static float value => (float)(mRng.Next() / (double)(int.MaxValue - 1));
		// max exclusive.
		public static int Range(int min, int max) => max > min ? mRng.Next(min, max) : min;
		// max inclusive.
		public static float Range(float min, float max) => min + (max - min) * value;
	}
}
