// Part of the UnityEngine stand-in for the engine that can't be had here: named clips and which one plays (no pose is changed).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name] { get { AnimationState s; return mStates.TryGetValue(name, out s) ? s : null; } }

		public void AddClip(AnimationClip clip, string newName) { mStates[newName] = new AnimationState { name = newName, clip = clip, wrapMode = wrapMode }; }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

		// Plays the default clip (added under its own name if needed).
		public bool Play()
		{
			if (clip == null) return false;
			if (this[clip.name] == null) AddClip(clip, clip.name);
			return Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState o in mStates.Values) o.enabled = false;
			s.enabled = true;
			s.mStart = Time.time;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { foreach (AnimationState o in mStates.Values) o.enabled = false; }

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }
		public bool isPlaying { get { foreach (AnimationState s in mStates.Values) if (s.playing) return true; return false; } }
	}
}
