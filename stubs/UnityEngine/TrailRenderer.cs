// Part of the UnityEngine stand-in for the engine that can't be had here: a trail behind a moving object (not drawn).
namespace UnityEngine
{
	public class TrailRenderer : Renderer
	{
	}
}
