using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	private Vector3 mVarrowPrevDir;
	
	void Start ()
	{
		mVarrowPrevDir = transform.position;
	}
	
	void Update ()
	{
		if(mVarrowPrevDir != transform.position)
		{
			Vector3 currentDirVector = transform.position - mVarrowPrevDir;
			transform.up = -currentDirVector;
			mVarrowPrevDir = transform.position;
		}
	}
}
