using UnityEngine;

/// <summary>
/// Standard mode draw controls: JoystickControlsManager's speed thumb pulls the string, zooms the
/// camera and fills the force bar; releasing fires the arrow and starts the follow camera.
/// </summary>
public class SubArrowDragAndTargetManager : ArrowDragAndTarget
{
	// Camera field of view with the string at rest and at full pull.
	float mRestFieldOfView = 60f;
	float mFullPullFieldOfView = 45f;
	
	JoystickControlsManager mPad;
	
	// The follow camera and its pose when the scene started.
	Transform mFollowCamera;
	Vector3 mFollowStartPosition;
	Quaternion mFollowStartRotation;
	
	void Awake()
	{
		mFollowCamera = GameObject.Find("/MainBody/MainCameraParent").transform;
		mFollowStartPosition = mFollowCamera.position;
		mFollowStartRotation = mFollowCamera.rotation;
	}
	
	// Each new arrow finds the follow camera still at its start pose, with the field of view at rest.
	public override void SetInitialTransforms()
	{
		base.SetInitialTransforms();
		mFollowCamera.GetComponent<CameraMovementManager>().enabled = false;
		mFollowCamera.position = mFollowStartPosition;
		mFollowCamera.rotation = mFollowStartRotation;
		Camera.main.fieldOfView = mRestFieldOfView;
	}
	
	// The pointer aims as in the base, but not while it holds the thumb, and its release fires
	// nothing: the thumb's release fires.
	protected override void Update()
	{
		if(mPad == null)
			mPad = (JoystickControlsManager)FindObjectOfType(typeof(JoystickControlsManager));
		if(!mPad.IsHeld() && !_inputHandler.isTouchEnded())
			base.Update();
	}
	
	// Share of the full pull given by the thumb's place from min (rest) to max (full).
	float PullShare(float min, float max, float current)
	{
		return Mathf.Clamp((current - min) / (max - min), 0, 1);
	}
	
	public void PullArrow(float min, float max, float current)
	{
		if(!enabled)
			return;
		meArrowState = eArrowStates.MOVE_ARROW;
		_stringPoint.position = _stringInitialPoint.position + (_stringMaxPullPoint.position - _stringInitialPoint.position) * PullShare(min, max, current);
	}
	
	public void SetFieldOfView(float min, float max, float current)
	{
		if(!enabled)
			return;
		Camera.main.fieldOfView = mRestFieldOfView + (mFullPullFieldOfView - mRestFieldOfView) * PullShare(min, max, current);
	}
	
	// Fills the force bar from the string pull, as the base does while drawing.
	public void CallBackProgressBarWidth()
	{
		if(!enabled)
			return;
		GetProgressBarWidth(mMaxForceBarWidth, mMinForceBarWidth, 0, mMaxStringDistance, Vector3.Distance(_stringPoint.position, _stringMaxPullPoint.position));
	}
	
	/// <summary>
	/// Fires the arrow at the speed the pull gives, resets the draw and starts the follow camera.
	/// </summary>
	public void ReleaseArrow()
	{
		if(!enabled || meArrowState == eArrowStates.IDLE || mArrowHandler == null)
			return;
		float speed = GetArrowSpeed(mArrowHandler.GetMaximumSpeed(), mArrowHandler.GetMinimumSpeed(), 0, mMaxStringDistance, Vector3.Distance(_stringPoint.position, _stringMaxPullPoint.position));
		mArrowHandler.ReleaseArrow(speed);
		
		// As the base ends a release: hand off the string, back to idle, off until the next arrow.
		_ikTarget.parent = null;
		_stringPoint.position = _stringResetPoint.position;
		meArrowState = eArrowStates.IDLE;
		enabled = false;
		
		mFollowCamera.GetComponent<CameraMovementManager>().OnReleaseArrow(mArrow, speed);
	}
}
