// Part of the UnityEngine stand-in for the engine that can't be had here: sound player (nothing is heard).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
}
