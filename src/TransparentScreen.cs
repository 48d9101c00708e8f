using UnityEngine;

public class TransparentScreen : GUIItemsManager 
{
	// Use this for initialization
	void Start () 
	{
		// Relies solely on GUIItemsManager.Init and adds no behaviour of its own.
		Init ();
	}
}
