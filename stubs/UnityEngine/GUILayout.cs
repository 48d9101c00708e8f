// Part of the UnityEngine stand-in for the engine that can't be had here: layout GUI, buttons pressed by the host.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static bool Button(string text) { return GUI.Pressed(text); }
		public static void Label(string text) { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
	}
}
