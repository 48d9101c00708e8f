// Part of the UnityEngine stand-in for the engine that can't be had here: base of the screen-space GUIText / GUITexture.
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		// Screen rect; HitTest is inside it (min edges inclusive, max exclusive, as Rect.Contains).
		public virtual Rect GetScreenRect() { return new Rect(); }

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}
}
