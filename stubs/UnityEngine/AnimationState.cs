// Part of the UnityEngine stand-in for the engine that can't be had here: one clip's play state in an Animation.
namespace UnityEngine
{
	public class AnimationState
	{
		internal AnimationClip mClip;

		public float length => mClip.length;
	}
}
