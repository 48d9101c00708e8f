// Part of the UnityEngine stand-in for the engine that can't be had here: render quality values, only stored.
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }
	}
}
