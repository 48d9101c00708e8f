/*
 * Handles physics contacts for its object by checking the other collider's tag in
 * OnCollisionEnter.
 */
using UnityEngine;

public class ApplleCollisionManager : MonoBehaviour 
{
	private void Start () 
	{
	
	}
	
	private void Update () 
	{
	
	}
	
	private void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag != "ENIV")
		{
			if(other.collider.tag == "Boundry")
			{
			
			}
		}
	}
}
