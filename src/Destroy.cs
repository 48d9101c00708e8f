using UnityEngine;

/// <summary>
/// Removes its object _destroyTime seconds after Start. With zero it goes at the end of the frame.
/// </summary>
public class Destroy : MonoBehaviour {
	
	public float _destroyTime;
	
	// Use this for initialization
	void Start () {
		
		DestroyObject (gameObject, _destroyTime);
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
