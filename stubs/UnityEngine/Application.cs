// Part of the UnityEngine stand-in for the engine that can't be had here: platform and level loading.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static int loadedLevel { get; internal set; }
		public static int targetFrameRate { get; set; } = -1;

		// Carried out at the end of the frame by the host.
		public static void LoadLevel(int index) { World.PendingLevel = index; }
		public static AsyncOperation LoadLevelAsync(int index) { World.PendingLevel = index; return new AsyncOperation(); }
	}
}
