// Part of the UnityEngine stand-in for the engine that can't be had here: game time, advanced by Host.Step.
namespace UnityEngine
{
	public static class Time
	{
		internal static double mTime;

		public static float time { get { return (float)mTime; } }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int frameCount { get; internal set; }

		internal static void Reset() { mTime = 0; deltaTime = 0f; frameCount = 0; fixedDeltaTime = 0.02f; maximumDeltaTime = 0.3333333f; }
	}
}
