// Part of the UnityEngine stand-in for the engine that can't be had here: one clip's play state in an Animation.
namespace UnityEngine
{
	public class AnimationState
	{
		internal float mStart;

		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length => clip.length;
		public float time { get { return enabled ? (Time.time - mStart) * speed : 0f; } set { mStart = Time.time - value / speed; } }

		// Once-clips end after their length; looping ones play until stopped.
		internal bool playing => enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || time < length);
	}
}
