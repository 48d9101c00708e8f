// Part of the UnityEngine stand-in for the engine that can't be had here: a look for immediate-mode GUI, unused.
namespace UnityEngine
{
	public class GUISkin : Object
	{
	}
}
