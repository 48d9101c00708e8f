// Part of the UnityEngine stand-in for the engine that can't be had here: the screen size, set by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}
}
