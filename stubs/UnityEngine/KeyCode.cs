// Part of the UnityEngine stand-in for the engine that can't be had here: keyboard keys the scripts ask for.
namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }
}
