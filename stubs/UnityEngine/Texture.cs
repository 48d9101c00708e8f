// Part of the UnityEngine stand-in for the engine that can't be had here: base of image assets.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
