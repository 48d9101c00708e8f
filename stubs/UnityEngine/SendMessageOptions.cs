// Part of the UnityEngine stand-in for the engine that can't be had here: whether a message needs a receiver.
namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver = 1 }
}
