using UnityEngine;

/// <summary>
/// Drives drawing and releasing the bow from touch input: aim by raycast, draw by horizontal drag,
/// release sets arrow speed from the pull.
/// </summary>
public class ArrowDragAndTarget : MonoBehaviour {
	//Variable to store pull back senstivity
	public float _pullBackSenstivity;
	
	//Variable to store the rotate speed of the pivot point.
	public float _lookAtSpeed = 3f;
	
	//Variable to store reset speed for string.
	private float _stringResetSpeed = 20f;
	
	/// <summary>
	/// Set per arrow by SetArrowReference; aiming skips the LookAt while it is null.
	/// </summary>
	protected Transform mArrow;
	
	//Variable to store input handler reference
	public InputCont _inputHandler;
	
	//Variable to store bow body reference.
	public Transform _lookAtPivotPoint;
	
	//Variable to store spinepoint reference.
	public Transform _spinePoint;
	
	//Variable to store bow drag string reference.
	public Transform _stringPoint;
	
	//Variable to store bow drag string initial point reference.
	public Transform _stringInitialPoint;
	
	//Variable to store bow drag string maximum pull point reference.
	public Transform _stringMaxPullPoint;
	
	//Variable to store player head reference.
	public Transform _playerHead;
	
	//Variable to store ik target reference.
	public Transform _ikTarget;
	
	//Variable to store ik target parent reference.
	public Transform _ikTargetParent;
	
	//Variable to store point to which the string is supposed to be reset on arrow shot
	public Transform _stringResetPoint;
	
	//Variable to store point to which the ik target is supposed to be reset on arrow shot
	public Transform _ikTargetResetPoint;
	
	//Variable to store reference for the ikSolvers upper arm,fore arm and hand reference.
	public Transform _ikUpperArm,_ikForeArm,_ikHand;
	
	//Variable to reset look at point.
	public Transform _resetLookAtPoint;
	/// <summary>
	/// Cached once; the reset ends when the look point returns exactly to this position.
	/// </summary>
	private Vector3 mResetLookAtPointInitPosition;
	
	//Variable to reset look at intial point position which is the initial position of the red cube.
	public Transform _resetLookAtInitPointPosition;
	
	//Force Bar Progress Displacing Variables.
	protected float mMaxForceBarWidth = 0;
	/// <summary>
	/// Bar widths run from -74 at no pull to 0 at full pull, in 480x320 reference pixels.
	/// </summary>
	protected float mMinForceBarWidth = -74;
	private float mWidthFactor;
	private float mHeightFactor;
	
	//Instance Variable to Get Progress Bar Texture For Manipulation
	private GUITexture mForceBarTexture;
	
	/// <summary>
	/// Its inset is scaled to the screen once in Forcedapplied.
	/// </summary>
	public GUITexture mForceBarFilled;
	
	public GUITexture mForceBarBanner;
	
	//Force Bar Progess Calculation Variable.
	protected float mMaxStringDistance;
	
	//Variable To Calculate the mRaycast.
	private Ray mRay;
	
	//Variable to store raycast hit details.
	private RaycastHit mRaycastHit;
	
	//Variable to store raycast hit player layer.
	public LayerMask _fingerRaycastHitLayer;
	
	//Variable to store the start time
	protected float mStartTime;
	
	//Variable to delay lookat.
	private float mStartWithDelay = 0.01f;
	
	//Variable to store the direction where player is backed touch.
	private Vector3 mOnBackTouchDirection;
	
	//Varible to store on back touch look position.
	private Vector3 mOnBackTouchLookPosition;
	
	//Variable to store the spine reset speeds
	private float mfSpineResetSpeed = 10f;
	
	/// <summary>
	/// IDLE waits for touch, MOVE_ARROW aims and draws, RELEASE animates the reset and then turns
	/// this script off.
	/// </summary>
	public enum eArrowStates
	{
		IDLE,
		MOVE_ARROW,
		RELEASE,
	}

	//Variable to store the current or initial arrow state.
	public eArrowStates meArrowState;
	
	//Variable to store the head reset speed.
	private float mfHeadResetSpeed = 100f;

	//Variable to store head tilt speed.
	private float mfPlayerHeadTiltSpeed = 100f;
	
	//Instanec variable to store mandatory touch count.
	private int miRequiredTouchCount = 0;
	
	//Variable to store the arrow handler.
	protected ArrowHandler mArrowHandler;
	
	//Variable To Store Starting Point ToMax.
	private float mfStringToMaxPullDistance;
	
	//Variable to store current distance
	private float mfCurrentDistance;
	
	//Variable to store regular attack angle
	private float _normalHeadAngle =347f; 
	
	//Variable to store force bars inset
	private Rect mPGPixelInset;

	// Use this for initialization
	void Start () {
		// Forcedapplied scales insets in place, so calling it twice would scale them twice.
		meArrowState = eArrowStates.IDLE;
		Forcedapplied();
	}
	
	public void Forcedapplied()
	{
		//Forrce bar code.
		Rect mForceFill = mForceBarFilled.pixelInset;
		
		// Scales from the 480x320 layout, for example 960 wide gives 2x.
		mWidthFactor = Screen.width/480f;
		mHeightFactor = Screen.height/320f;
		
		mForceBarFilled.pixelInset = new Rect(mForceFill.x * mWidthFactor,mForceFill.y * mHeightFactor,mForceFill.width * mWidthFactor,mForceFill.height * mHeightFactor);

		mForceFill = mForceBarBanner.pixelInset;
		
		mForceBarBanner.pixelInset = new Rect(mForceFill.x * mWidthFactor,mForceFill.y * mHeightFactor,mForceFill.width * mWidthFactor,mForceFill.height * mHeightFactor);
		
		// Scene path is fixed; a renamed object throws here.
		mForceBarTexture = GameObject.Find("/ControlsManager/PowerBar/progressBar2").GetComponent<GUITexture>();
		
		Rect mForcePower = mForceBarTexture.pixelInset;
		
		// Starts the bar empty at the minimum width; drawing changes only its width from here.
		mForceBarTexture.pixelInset = mPGPixelInset = new Rect(mForcePower.x * mWidthFactor,mForcePower.y * mHeightFactor,mMinForceBarWidth * mWidthFactor,mForcePower.height * mHeightFactor);
		
		// Full draw distance; also the divisor span for the speed and bar mappings.
		mMaxStringDistance = Vector3.Distance(_stringInitialPoint.position,_stringMaxPullPoint.position);
		
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player )
		{
			// Head tilt runs at half speed on touch platforms.
			mfPlayerHeadTiltSpeed = mfPlayerHeadTiltSpeed / 2f; 
		}

		//Event Subscription.
		EventManager.instance.OnGamePause += OnGamePause;
		// Subscribed with no matching unsubscribe here, so the handlers stay attached to the event
		// manager.
		EventManager.instance.OnGameResume += OnGameResume;
		
		//Assigning Current Time.
		mStartTime = Time.time;
		
		//Getting Reference Of Initial Point Of Reset Look At Point.
		mResetLookAtPointInitPosition = _resetLookAtInitPointPosition.position;
		
		//Assigning Required Touch Count.
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player )
		{
			// Touch platforms need exactly one finger; elsewhere touchCount is 0, so zero touches
			// passes.
			miRequiredTouchCount = 1;
		}
	}

	// Update is called once per frame
	protected virtual void Update () 
	{
		// Input is ignored outside RUNNING, including pause and transitions.
		if( GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.RUNNING )
		{
			//To delay look at
			if( Time.time - mStartTime >= mStartWithDelay )
			{
				// RELEASE can't be interrupted by a new touch until the reset reaches IDLE.
				if( _inputHandler.isTouchBegan() && meArrowState != eArrowStates.RELEASE )
				{
					meArrowState = eArrowStates.MOVE_ARROW;
				}
				
				// Aim and draw run only while the touch is reported stationary.
				if( meArrowState == eArrowStates.MOVE_ARROW && _inputHandler.isTouchStationary() && Input.touchCount == miRequiredTouchCount )
				{
						//To look at different locations on the move.
						mRay = Camera.main.ScreenPointToRay(_inputHandler.touchPositions());
						
						// Aims only at colliders in _fingerRaycastHitLayer.
						if (Physics.Raycast(mRay.origin, mRay.direction, out mRaycastHit, Mathf.Infinity,(int)_fingerRaycastHitLayer))
						{
							// Points on or behind the pivot along z are ignored to avoid flipping
							// the aim.
							if(mRaycastHit.point.z > _lookAtPivotPoint.position.z)//Only Overlook Pivote If Side Is Proper.
							{
								if(mArrow != null)
									_lookAtPivotPoint.LookAt(new Vector3(mArrow.position.x,mRaycastHit.point.y,mRaycastHit.point.z));
								
								//Turn The Spine According To Look At
								_spinePoint.forward = _lookAtPivotPoint.forward;
								
								// Remembers the aim height so the release reset eases back from
								// it.
								_resetLookAtPoint.position = new Vector3(_resetLookAtInitPointPosition.position.x,mRaycastHit.point.y,_resetLookAtInitPointPosition.position.z);
							}
						}
						
					// Dragging right pulls toward max, dragging left eases back; the step is
					// capped by sensitivity per second.
					if(_inputHandler.deltaXAndDeltaY().x > 0)
					{
						_stringPoint.position = Vector3.MoveTowards(_stringPoint.position,_stringMaxPullPoint.position,_pullBackSenstivity * Time.deltaTime);
					}else if(_inputHandler.deltaXAndDeltaY().x < 0)
					{
						_stringPoint.position = Vector3.MoveTowards(_stringPoint.position,_stringInitialPoint.position,_pullBackSenstivity * Time.deltaTime);
					}
					
					//Force Bar Code, shown only in scene 1.
					if(Application.loadedLevel == 1)
					{
						// Distance is measured to the max point, so 0 means full pull and gives
						// the widest bar.
						GetProgressBarWidth(mMaxForceBarWidth,mMinForceBarWidth,0,mMaxStringDistance,Vector3.Distance(_stringPoint.position,_stringMaxPullPoint.position));
					}
					
					//Tilting Player Head.
					TiltPlayerHead();
				}
				
				//Releasing Arrow.
				if( meArrowState == eArrowStates.MOVE_ARROW && _inputHandler.isTouchEnded())
				{
					// Release needs a draw in progress; a touch end in IDLE or RELEASE is ignored.
					meArrowState = eArrowStates.RELEASE;
					
					//Calculating Current Arrow speed
					float mfStringDistance = Vector3.Distance(_stringInitialPoint.position,_stringMaxPullPoint.position);
			
					// Remaining distance to max: 0 gives max speed, full distance gives min speed.
					mfCurrentDistance = Vector3.Distance(_stringPoint.position,_stringMaxPullPoint.position);
			
					// Without an arrow the string still resets, but nothing is fired.
					if(mArrowHandler != null)
					{
						// Linear map, for example max 40, min 10, span 2, remaining 0.5 gives
						// 32.5.
						float speed = GetArrowSpeed(mArrowHandler.GetMaximumSpeed(),mArrowHandler.GetMinimumSpeed(),0,mfStringDistance,mfCurrentDistance);
				
						// The IK target is detached below so the hand no longer follows the
						// string.
						mArrowHandler.ReleaseArrow(speed);
					}
					
					//Unparenting Ik Target.
					_ikTarget.parent = null;
				}
				
				//When Released,Move Back.
				if(meArrowState == eArrowStates.RELEASE)
				{
					//Moving String Back To Reset Point.
					_stringPoint.position = Vector3.MoveTowards(_stringPoint.position,_stringResetPoint.position,_stringResetSpeed * Time.deltaTime);	
				
					//Point The Target Point Toward Center.
					_resetLookAtPoint.position = Vector3.MoveTowards(_resetLookAtPoint.position,_resetLookAtInitPointPosition.position,mfSpineResetSpeed * Time.deltaTime);	
					// Spine and pivot follow the easing look point back to centre.
					_lookAtPivotPoint.LookAt(_resetLookAtPoint.position);	
				
					//Turn The Spine According To Look At
					_spinePoint.forward = _lookAtPivotPoint.forward;
				
					//Also Setting Player Head Back To Default.
					if(_playerHead.localEulerAngles.z < _normalHeadAngle)
					{
						// Turns the head back until it reaches the default z angle; an angle past
						// it across 0/360 is not handled.
						_playerHead.Rotate(0f,0f,mfHeadResetSpeed * Time.deltaTime);
					}
					
					//Assigning Idle State
					if(_resetLookAtPoint.position == mResetLookAtPointInitPosition)
					{
						// Disables itself; ArrowGenerationManager re-enables it with the next
						// arrow.
						meArrowState = eArrowStates.IDLE;
						this.enabled = false;
					}
				}
			}
		}
	}

	//Setting Reference of arrow generated here.
	public virtual void SetArrowReference(Transform mCreatedArrow)
	{
		// The previous arrow reference is replaced without being destroyed here.
		mArrow = mCreatedArrow;
		// A null handler makes release skip firing.
		mArrowHandler = mArrow.GetComponent<ArrowHandler>();
	}
	
	//Asigning Acitve state To this script.
	public virtual void SetControlsActive(bool isActive)
	{
		// Shared by pause handling and arrow creation; it also turns off Update.
		this.enabled = isActive;
	}
	
	//Setting Initial Transforms.
	public virtual void SetInitialTransforms()
	{
		//Setting Head Rotation To Initial Position.
		_playerHead.localEulerAngles = new Vector3(_playerHead.localEulerAngles.x,_playerHead.localEulerAngles.y,_normalHeadAngle);
		
		//Setting Spine Rotation To Initial Position.
		_spinePoint.transform.rotation = Quaternion.identity;
		
		//Setting Lookat Point To Initial Position.
		_lookAtPivotPoint.localEulerAngles = new Vector3(0,0,90);
		
		//Setting Bow Pull To Initial Position.
		_stringPoint.position = _stringInitialPoint.position;
		
		//Setting IkTarket to initial Point
		_ikTarget.position = _ikTargetResetPoint.position;
		
		//Assigning Parent To initial ik target
		_ikTarget.parent = _ikTargetParent;
		// Fixed local rotation restores the hand pose after the detach on release.
		_ikTarget.localEulerAngles = new Vector3(0.7f,-90,-90);
		
		//Setting Start State To Normal.
		meArrowState = eArrowStates.IDLE;
		
		//Setting Force Power To 0,As New Arrow Is Coming.
		if( mForceBarTexture != null )
			mForceBarTexture.pixelInset = new Rect(mPGPixelInset.x,mPGPixelInset.y,mMinForceBarWidth * mWidthFactor,mPGPixelInset.height);
	}
	
	/// <summary>
	/// Tilts opposite to horizontal drag, scaled per frame.
	/// </summary>
	public void TiltPlayerHead()
	{
		_playerHead.Rotate(0.0f,0.0f,-_inputHandler.deltaXAndDeltaY().x * mfPlayerHeadTiltSpeed * Time.deltaTime);
	}
	
	//To calculate arrow speed on the basis of the string draw.
	protected float GetArrowSpeed(float mMaxSpeed,float mMinSpeed,float mMinDistance,float mMaxDistance,float mCurrentDistance)
	{
		//To store string distance ration of change in speed to point change in distance
		float mAlpha = (mMaxSpeed - mMinSpeed)/(mMinDistance - mMaxDistance);
		
		//To store string distance ration of change in width to point change in distance
		float mffCurSpeed = (mAlpha) * (mCurrentDistance - mMaxDistance) + mMinSpeed;
	
		// Zero span divides by zero, so the initial and max string points must differ.
		return mffCurSpeed;
	}
	
	//To Calculate Force Bar Width According To Strign Pull.
	protected void GetProgressBarWidth(float mMaxWidth,float mMinWidth,float mMinDistance,float mMaxDistance,float mCurrentDistance)
	{
		//To store the current progree bar width.
		float mfCurWidth;
		
		//To store string distance ration of change in witdh to point change in distance
		float mAlpha = (mMaxWidth - mMinWidth)/(mMinDistance - mMaxDistance);
		
		//To store string distance ration of change in width to point change in distance
		mfCurWidth = (mAlpha) * (mCurrentDistance - mMaxDistance) + mMinForceBarWidth;
		
		//Assigning the Progress Bar Width.
		mPGPixelInset = mForceBarTexture.pixelInset;
		
		// Only the width follows the pull; x, y and height keep their scaled layout.
		mForceBarTexture.pixelInset = new Rect(mPGPixelInset.x,mPGPixelInset.y,mfCurWidth * mWidthFactor,mPGPixelInset.height);
	}
	
	//Function Used For On Pause.
	public void OnGamePause()
	{
		// The arrow in flight is unaffected; only aim and draw input stops.
		this.enabled = false;
	}
	
	/// <summary>
	/// Restarting the clock reapplies the short input delay after resume.
	/// </summary>
	public void OnGameResume()
	{
		this.enabled = true;
		
		//Reassigning time just like in start.
		mStartTime = Time.time;
	}
}
