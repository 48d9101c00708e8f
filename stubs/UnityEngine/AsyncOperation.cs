// Part of the UnityEngine stand-in for the engine that can't be had here: a level load in progress.
namespace UnityEngine
{
	public sealed class AsyncOperation
	{
	}
}
