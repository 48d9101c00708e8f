// Part of the UnityEngine stand-in for the engine that can't be had here: a font asset (name only).
namespace UnityEngine
{
	public class Font : Object
	{
	}
}
