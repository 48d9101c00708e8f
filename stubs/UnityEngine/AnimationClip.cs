// Part of the UnityEngine stand-in for the engine that can't be had here: a clip, only its length (set by the host).
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length { get; set; }
	}
}
