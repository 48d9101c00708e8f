using UnityEngine;

public class arrowRay : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	ray = new Ray(transform.position,transform.up);
	// Draws the flight direction in the Scene view. Each ray lasts 1000 seconds.
	Debug.DrawRay(ray.origin ,-ray.direction , Color.red , 1000);
	}
}
