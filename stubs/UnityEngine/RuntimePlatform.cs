// Part of the UnityEngine stand-in for the engine that can't be had here: the platforms the scripts tell apart.
namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, WP8Player = 20 }
}
