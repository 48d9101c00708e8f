// Part of the UnityEngine stand-in for the engine that can't be had here: a coroutine pause in game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}
}
