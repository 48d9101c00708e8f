// Part of the UnityEngine stand-in for the engine that can't be had here: world or local axes for Transform moves.
namespace UnityEngine
{
	public enum Space { World, Self }
}
