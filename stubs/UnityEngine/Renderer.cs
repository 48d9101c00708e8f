// Part of the UnityEngine stand-in for the engine that can't be had here: what an object is drawn with (nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mShared;
		bool mOwnMaterial;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { set { mShared = value; mOwnMaterial = false; } }

		// First use copies the shared material, as Unity; later uses give that copy.
		public Material material
		{
			get
			{
				if (!mOwnMaterial)
				{
					mShared = new Material(mShared) { name = mShared.name + " (Instance)" };
					mOwnMaterial = true;
				}
				return mShared;
			}
		}
	}
}
