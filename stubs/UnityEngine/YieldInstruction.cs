// Part of the UnityEngine stand-in for the engine that can't be had here: what a coroutine may yield.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
