// Part of the UnityEngine stand-in (Unity can't be had here): UnityEngine.Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random mRng = new System.Random();

		// max exclusive.
		public static int Range(int min, int max) => mRng.Next(min, max);
	}
}
