/*
 * Each frame, turns the object so its negative up axis points along the direction it moved since
 * the previous frame.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	private Vector3 mvArrowPrevPosition;
	
	void Start ()
	{
		mvArrowPrevPosition = transform.position;
	}
	
	void Update ()
	{
		// Skipping unchanged positions avoids assigning a zero vector to up.
		if(mvArrowPrevPosition != transform.position)
		{
			Vector3 currentDirVector = transform.position - mvArrowPrevPosition;
			transform.up = -currentDirVector;
			mvArrowPrevPosition = transform.position;
		}
	}
}
