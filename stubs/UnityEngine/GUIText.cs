// Part of the UnityEngine stand-in for the engine that can't be had here: a screen label (not drawn).
namespace UnityEngine
{
	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
