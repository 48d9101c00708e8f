// Part of the UnityEngine stand-in for the engine that can't be had here: named clips and which one plays (no pose is changed).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { AnimationState s; return mStates.TryGetValue(name, out s) ? s : null; } }

		public void AddClip(AnimationClip clip, string newName) { mStates[newName] = new AnimationState { mClip = clip }; }
	}
}
