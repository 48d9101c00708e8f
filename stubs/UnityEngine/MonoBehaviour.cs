// Part of the UnityEngine stand-in for the engine that can't be had here: the base of game scripts.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { World.Invokes.Add(new World.Invocation { mTarget = this, mMethod = methodName, mTime = Time.time + time }); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return World.StartCoroutine(this, (IEnumerator)Messages.Invoke(this, methodName), methodName); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in World.Coroutines) if (c.mOwner == this && c.mName == methodName) c.mDone = true; }

		public static void print(object message) { Debug.Log(message); }
	}
}
