// Small builders shared by the challenge and career scenes (and their tests).
using System.Linq;
using UnityEngine;

public static class StackKit
{
	public static GameObject O(string name, float x = 0, float y = 0, float z = 0, string tag = null, Transform parent = null)
	{
		return Scenes.Obj(name, parent, new Vector3(x, y, z), tag);
	}

	// A box collider, on a kinematic rigidbody when body.
	public static GameObject Solid(GameObject g, float sx, float sy, float sz, bool body = true)
	{
		if (body) g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<BoxCollider>().size = new Vector3(sx, sy, sz);
		return g;
	}

	public static GameObject Cam(float x, float y, float z)
	{
		var c = O("Camera", x, y, z, "MainCamera");
		c.AddComponent<Camera>();
		return c;
	}

	public static Transform[] Points(int n) { return Enumerable.Range(0, n).Select(i => O("Point" + i).transform).ToArray(); }
	public static Transform T(string name) { var g = GameObject.Find(name); return g == null ? null : g.transform; }
}
