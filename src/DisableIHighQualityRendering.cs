using UnityEngine;

public class DisableIHighQualityRendering : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
}
