// Part of the UnityEngine stand-in for the engine that can't be had here: the ear of the scene; only the master volume.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}
}
