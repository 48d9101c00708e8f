/*
 * Handles aiming and releasing an arrow that is still held by a kinematic rigidbody. A touch start
 * records the start position and shows the power bar. While the touch is stationary, a mostly
 * vertical drag turns the character toward the raycast hit point. A mostly horizontal drag to the
 * right pulls the bow string within fixed local z limits and feeds that z to the power bar. When
 * the touch ends, the arrow is launched at a speed taken from the power bar, physics takes over,
 * and the bar is reset. Start looks up the objects named "progressBar" and "GameController" by
 * name, so both must exist in the scene.
 */
using UnityEngine;

public class ArrowMoment : MonoBehaviour {	
	
	
	Vector3 velocityDi;
	public float _arrowSpeed = 14,_arrowMaxSpeed = 14, _arrowMinSpeed = 2;
	
	public GameObject _gameController, _powerBar;
	GameStatus mSgameStatus;
	
	ArrowState mSArrowState; 
	
	Vector3 mVstartTouchPosition,mVendTouchPosition;
	ArrowControll mSarrowControll;
	
	float mFmaxDistance = 250;
	
	PowerBar mSpowerBar;
	
	Transform mtmyObject;
	
	float X1;
	
	float roat;
	
	Ray ray1;
	
	RaycastHit hit;
	ArrowDirection mSArrowdirectionScript;
	
	public Transform _rayPoint;
	void Start () {
		mtmyObject = transform;
		mSArrowdirectionScript = gameObject.GetComponent<ArrowDirection>();
		
		_powerBar = GameObject.Find("progressBar").gameObject;
		mSpowerBar = _powerBar.GetComponent<PowerBar>();
		
		
		_gameController = GameObject.Find("GameController").gameObject;
		mSgameStatus = _gameController.GetComponent<GameStatus>();
		mSArrowState = gameObject.GetComponent<ArrowState>();
		mSarrowControll  = gameObject.GetComponent<ArrowControll>();
		
		StringAnimation.instances.intialSet();
	}
	
	void Update () {
		
		// Input is handled only while the game is ACTIVE, the arrow state is ACTIVE and the body
		// is still kinematic; launching clears isKinematic, so this block stops running after
		// release.
		if(mSgameStatus._currentGameStatus == GameStatus.EGameStates.ACTIVE && rigidbody.isKinematic == true && mSArrowState._currentArrowState == ArrowState.ECurrArrowState.ACTIVE)
		{
			if(InputCont.instances.isTouchBegan())
			{
				mVstartTouchPosition = InputCont.instances.touchPositions();
				mSpowerBar.ShowProgressBar = true;
			}
			
			if(rigidbody.isKinematic == true && InputCont.instances.isTouchStationary ())
			{ 
				Ray ray = Camera.main.ScreenPointToRay(InputCont.instances.touchPositions());
				RaycastHit hit;
				if(Physics.Raycast(ray.origin, ray.direction, out hit, 100))
				{
					// A vertical-dominant drag aims: after LookAt, y is forced to 0 and z to 270,
					// so only the x (pitch) rotation from LookAt remains.
					if(Mathf.Abs(InputCont.instances.deltaXAndDeltaY ().y ) > Mathf.Abs(InputCont.instances.deltaXAndDeltaY ().x ))
					{
						mSarrowControll._characterMoment.LookAt(hit.point);
						mSarrowControll._characterMoment.localEulerAngles = new Vector3(mSarrowControll._characterMoment.localEulerAngles.x, 0, 270);
					}
				}
				{
					if(Mathf.Abs(InputCont.instances.deltaXAndDeltaY ().x ) > Mathf.Abs(InputCont.instances.deltaXAndDeltaY ().y ))
					{
						// Only a drag to the right of the start point pulls the string.
						if(mVstartTouchPosition.x < Input.mousePosition.x)
						{
							X1 = mSarrowControll._string.localPosition.z + mSarrowControll._ArrowSpeed*InputCont.instances.deltaXAndDeltaY ().x *Time.deltaTime;
							mSarrowControll._string.Translate(0,mSarrowControll._ArrowSpeed*InputCont.instances.deltaXAndDeltaY ().x *Time.deltaTime,0);
							// These clamps keep the string's local z between about -1.135 and
							// -0.470054: a z of -1.2 becomes -1.135, and -0.3 becomes -0.470054.
							if(mSarrowControll._string.localPosition.z <= -1.14f)
								mSarrowControll._string.localPosition = new Vector3( mSarrowControll._string.localPosition.x,mSarrowControll._string.localPosition.y,-1.135f);
							if(mSarrowControll._string.localPosition.z >= -0.470054f)
								mSarrowControll._string.localPosition = new Vector3(mSarrowControll._string.localPosition.x,mSarrowControll._string.localPosition.y,-0.470054f);
							// The power bar shows the clamped string z as the current pull.
							mSpowerBar._barStatus = mSarrowControll._string.localPosition.z;
							mSpowerBar.ShowProgressBar = true;
						}
					}
				}
				}
		
			float mFdistance = 0;
			
			if(InputCont.instances.isTouchMoving() && InputCont.instances.isTouchStationary())
			{
				if(mVstartTouchPosition.x < Input.mousePosition.x)
				{
					mFdistance = Vector3.Distance(Input.mousePosition, mVstartTouchPosition);
				}
			}
			
			
		// On release, the launch speed comes from the power bar rather than from the drag
		// distance.
		if(InputCont.instances.isTouchEnded())
		{
			mVendTouchPosition = InputCont.instances.touchPositions();
			mFdistance = Vector3.Distance(mVendTouchPosition, mVstartTouchPosition);
			
			float mFarrowSpeed = (mFdistance/mFmaxDistance)*_arrowSpeed;
			
			// The speed is _distances times 110, clamped to 10..40: 0.2 gives 22, 0.5 gives 55 and
			// is lowered to 40, 0.05 gives 5.5 and is raised to 10.
			float mFmaxspeed = mSpowerBar._distances*110;
			
			if(mFmaxspeed > 40)
				mFmaxspeed = 40;
			if(mFmaxspeed < 10)
			mFmaxspeed = 10;
			
			mSArrowdirectionScript.enabled = true;
			// Clearing isKinematic hands the arrow to physics, and it also fails the Update guard,
			// so no more input is handled for this arrow.
			rigidbody.isKinematic = false;
			// The arrow flies along its negative local up axis.
			rigidbody.velocity = transform.up *mFmaxspeed*-1;
			// The input area's collider is turned off after the shot.
			mSarrowControll._inputArea.collider.enabled = false;
			StringAnimation.instances.stringAnimation1();
			mSpowerBar.Reset();
			mSpowerBar.ShowProgressBar = false;
		}
		}
	}
	
}
