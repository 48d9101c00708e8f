// Part of the UnityEngine stand-in for the engine that can't be had here: colour and texture settings (nothing is drawn).
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }

		public Material() { }
		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
		}
	}
}
