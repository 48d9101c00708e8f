// Part of the UnityEngine stand-in for the engine that can't be had here: a running coroutine.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal IEnumerator mRoutine;
		internal MonoBehaviour mOwner;
		internal string mName;
		internal bool mDone;
		internal int mFrame;
		internal float mWaitUntil;

		internal bool Ready { get { return Time.frameCount > mFrame && Time.time >= mWaitUntil; } }
	}
}
