using UnityEngine;

/// <summary>
/// The career arrow's control: a press-drag-release fires the held arrow toward the release point,
/// and CollisionManagerCla freezes these parts again when it lands or hits.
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
	
	ArrowStateCla mSArrowState;
	
	// Drag length in pixels that gives the top speed.
	float mFmaxDistance = 250;
	
	Vector3 mVstartTouchPosition;
	bool mPressed, mFired;
	
	void Start ()
	{
		mSArrowState = gameObject.GetComponent<ArrowStateCla>();
	}
	
	void Update ()
	{
		// One shot per arrow, only while it is held, ACTIVE and the game is active.
		if(mFired || !arrow.rigidbody.isKinematic || mSArrowState._currentArrowState != ArrowStateCla.eCurrArrowState.ACTIVE || mSArrowState._currentGameStatus != ArrowStateCla.eGameState.ISGAMEACTIVE)
			return;
		
		if(InputCont.instances.isTouchBegan())
		{
			mVstartTouchPosition = InputCont.instances.touchPositions();
			mPressed = true;
		}
		
		if(mPressed && InputCont.instances.isTouchEnded())
		{
			Vector3 end = InputCont.instances.touchPositions();
			// Speed grows with the drag, held to 10..40 as ArrowMoment holds its launch.
			float speed = Mathf.Clamp(Vector3.Distance(end, mVstartTouchPosition) / mFmaxDistance * 40, 10, 40);
			
			// Aim at what lies under the release point, or far along the camera's ray.
			Ray ray = Camera.main.ScreenPointToRay(end);
			RaycastHit hit;
			arrow.transform.LookAt(Physics.Raycast(ray, out hit) ? hit.point : ray.GetPoint(100));
			
			mFired = true;
			arrow.rigidbody.isKinematic = false;
			arrow.rigidbody.velocity = arrow.transform.forward * speed;
			cam.rigidbody.isKinematic = false;
			cam.rigidbody.velocity = arrow.rigidbody.velocity;
			trail.enabled = true;
			smoothLookAt.smooth = true;
		}
	}
}
