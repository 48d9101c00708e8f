/*
 * A MonoBehaviour with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class progressBar : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
	
	}
}
