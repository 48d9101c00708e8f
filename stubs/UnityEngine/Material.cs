// Part of the UnityEngine stand-in for the engine that can't be had here: colour and texture settings (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>();

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mOffsets = new Dictionary<string, Vector2>(source.mOffsets);
		}

		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return mOffsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mOffsets[propertyName] = offset; }
	}
}
