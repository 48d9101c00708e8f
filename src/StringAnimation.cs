using UnityEngine;

// for the purpose of moving string when bow is streches with animations have set values from inspector
public class StringAnimation : MonoBehaviour
{
	public Transform _endPostion;
	public Vector3 _startPostion;
	public static StringAnimation instances;


	void Start ()
	{
		// instances stays unset until this Start runs, so other scripts must not call it earlier.
		instances = this;
	}

	
	void Update ()
	{

	}

	/// <summary>
	/// Springs the string from where it is now to _endPostion over 0.1 with an elastic ease.
	/// </summary>
	public void stringAnimation1 ()
	{
		_startPostion = transform.position;

		// animating object move from its current position to end signted position in collider
		Animations.Move (transform.gameObject, _startPostion, _endPostion.position, 0.1F, 0F, _EaseType.easeOutElastic);

	}

	/// <summary>
	/// Snaps to the end position immediately, without animating.
	/// </summary>
	public void intialSet ()
	{
		transform.position = _endPostion.position;

	}



}
