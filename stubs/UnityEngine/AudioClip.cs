// Part of the UnityEngine stand-in for the engine that can't be had here: a sound asset, only its length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
