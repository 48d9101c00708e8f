using UnityEngine;

public class CameraMovementManager : MonoBehaviour
{
	enum eStates
	{
		IDLE,
		ACTIVE,
		MOVING,
		STOP
	};
	/// <summary>
	/// The states run ACTIVE, then MOVING, then STOP, and each release sets ACTIVE again.
	/// </summary>
	eStates meCameraState;		// CameraMovementManager Class Status
	public float _startDelay;	// time of starting dealy
	float mCameraSpeed = 30f;	// default values
	public float damping = 6F;	//smooth

	float mfActiveTime;			// spawning time
	Transform mArrow;	
	public Transform _velocityDirection; // to chose the direction of the velocity of arrow
	public Transform _endPointToFollow;	// elimanting target

	ArrowHandler mArrowHandler;	// passing arrow handler referee to set acttivite in  hit on apple  
	Vector3 mPointToLook;		// point to look inside the arrow


	void Start ()
	{
		
		
	}
	// Update is called once per frame  
	void Update ()
	{


		// MOVINF ARROW
		if (this.meCameraState == eStates.ACTIVE) {
			// if if reach the marking point with selected delay 
			mPointToLook = mArrow.position;

			// The camera waits _startDelay seconds after the release before it starts following.
			if (Time.time - mfActiveTime >= this._startDelay) {
				
				 GetComponent<Rigidbody>().isKinematic = false;
				transform.LookAt (mPointToLook);
				// It follows at the arrow speed divided by 1.2, so an arrow speed of 30 gives 25.
				GetComponent<Rigidbody>().velocity = transform.forward.normalized * (mCameraSpeed /1.2f) ;
				meCameraState = eStates.MOVING;
			}
			
		}
		else if (this.meCameraState == eStates.MOVING) {
			// MOVINF IS ACTIVE
			mPointToLook = mArrow.position;
			
			// once hit on the target apple
			if (this.mArrowHandler.ArrowHitted () || mArrow.position.z >  _endPointToFollow.position.z) {
				// Following ends on a hit or once the arrow passes the end point's z.
				this.meCameraState = eStates.STOP;
				GetComponent<Rigidbody>().isKinematic = true;

			}
		}
		else if (this.meCameraState == eStates.STOP) {
			// once hitting over
			if (transform.position.z < _endPointToFollow.position.z && mArrowHandler.CheckApple_CharachterHit()) {
				// rotate around the point as specified
				transform.RotateAround (_endPointToFollow.position, - Vector3.up, 50 * Time.deltaTime); 
			
			} else {
				// The script disables itself here, and OnReleaseArrow turns it back on.
				this.enabled = false; // disable proper control of the arrow is completed
			}
		}
		
		// refer maring point to arrow ...
		if (this.mArrow != null)
			if (this.meCameraState == eStates.MOVING) {
				transform.LookAt (mPointToLook); // let it look inside the arrow
			}
	}
	
	public void StopCamera ()
	{
		this.meCameraState = eStates.STOP;
		
		
		GetComponent<Rigidbody>().isKinematic = true;
	}
	
	/// <summary>
	/// Both the arrow and its speed are set on every release. The arrow must carry an ArrowHandler.
	/// </summary>
	public void OnReleaseArrow (Transform mArrow, float mArrowSpeed)
	{
		enabled = true;
			
		this.mArrow = mArrow;
			
		this.mPointToLook = this.mArrow.position;
		this.mArrowHandler = this.mArrow.GetComponent<ArrowHandler> ();
		this.mfActiveTime = Time.time;
		this.meCameraState = eStates.ACTIVE;
		this.mCameraSpeed = mArrowSpeed;
	}
}
