// Part of the UnityEngine stand-in for the engine that can't be had here: the other side of a contact.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider { get; internal set; }
	}
}
