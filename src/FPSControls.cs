using UnityEngine;

/// <summary>
/// The career arrow's follow parts, which CollisionManagerCla freezes when the arrow lands or hits.
/// </summary>
public class FPSControls : MonoBehaviour
{
	// Time of the last landing or hit.
	public float hitTime;
	public TrailRenderer trail;
	public GameObject arrow;
	
	// The camera that follows the arrow.
	public Transform cam;
	public SmoothLookAtCS smoothLookAt;
}
