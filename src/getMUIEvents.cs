/*
 * Turns touches on one on-screen control into game input, driven by messages that sendMUIEvents
 * sends by name. Held controls publish a float under a fixed PlayerPrefs key that other scripts
 * poll, such as ShootingExample reading isOVER_shoot_button. One-shot controls forward a named
 * message to the player object. Held buttons write ±1 on touch and 0 on exit, or a tilt reading
 * each frame in acceleration mode. The joystick control follows the finger and turns its offset
 * into forward/back and turn values.
 */
using UnityEngine;

public class getMUIEvents : MonoBehaviour {
	//The type of Mobile Command
	public MUICommand _MUICommand;
	/// <summary>
	/// Chooses the switch branch in every handler: jump, punch, shoot and changeWeapon act only on
	/// touch began, moveJoystick only on drag and release, and the rest only on over and exit.
	/// </summary>
	public enum MUICommand { 
		moveForward, 		//Move Forward
		moveBack, 			//Move Back
		moveLeft, 			//Move Left
		moveRight, 			//Move Right
		camera_RotateUp,	//Camera UP
		camera_RotateDown,	//Camera Down
		camera_RotateRight,	//Camera Right
		camera_RotateLeft,	//Camera Left
		jump,				//Jump
		punch,				//Punch (Melee Attack)
		shoot,				//Shoot with mouseDOwn
		shootAutomatic,		//Automatic Fire
		changeWeapon,		//Change the weapon
		genericTouchOver,	//use this to generi Over Button
		moveJoystick,		//use this for move the player with JOYSTICK Mode
	}
	//button type
	public MUICommandButtType _MUICommandButtType;
	/// <summary>
	/// sendMUIEvents matches this to the touch phase: tapOver reacts to Began, stationaryOver to
	/// Stationary and moveOver to Moved, while Ended and Canceled reach every type.
	/// </summary>
	public enum MUICommandButtType{
		tapOver, 				//just tap
		stationaryOver, 		//like press and wait
		moveOver, 				//if the finger move downthe  button position
	}
	
	public bool doLog = true;
	public float disabledAlphaValue = 0.2f;
	
	public string PlayerTAG = "Player";
	public GameObject playerMoveController;
	
	/// <summary>
	/// This is a dead zone on the joystick's x offset; past it the turn output jumps to plus or
	/// minus joystickHorizRotationSpeed.
	/// </summary>
	public float joystickHorizSensibility = 0.3f; //used for joystick work
	public float joystickHorizRotationSpeed = 0.1f; //for move left or right
	/// <summary>
	/// Added to the raw x acceleration before use, so with 0.4 a raw x of -0.4 counts as 0.
	/// </summary>
	public float accelerationDeviceInclinationVerticalFactor = 0.4f; //used for control if the device is not completely vertical
	
	//used to control device inclination and device shaking acceleration codes
	public bool useAccelerationToMove = false;
	public bool canUseAcceleration = false;
	private Vector3 _acceleration;
	
	//MDEBUG: check this variables using DEBUG MODE
	private float isOVER_moveLeft_button = 0;
	/// <summary>
	/// These are cached copies of the PlayerPrefs values of the same names, and only PlayerPrefs is
	/// visible to other scripts. The joystick writes its keys straight to PlayerPrefs without these
	/// fields.
	/// </summary>
	private float isOVER_moveRight_button = 0;
	private float isOVER_moveForward_button = 0;
	private float isOVER_moveBack_button = 0;
	private float isOVER_cameraRotateLeft_button = 0;
	private float isOVER_cameraRotateRight_button = 0;
	private float isOVER_cameraRotateUP_button = 0;
	private float isOVER_cameraRotateDown_button = 0;
	private float isOVER_genericTouchOver_button = 0;
	private float isOVER_shoot_button = 0;
	
	//This is for the Button Jostick
	private Camera muiCamera;
	/// <summary>
	/// This is the rest point taken at Start; joystick offsets are measured from it and release
	/// snaps the control back to it.
	/// </summary>
	private Vector3 buttonStartPosition;
	public bool joyStickInvertForwardDirection;
	public bool joystickOnlyForwardBackward;
	
	void Start () {
		buttonStartPosition = transform.position;
		
		muiCamera = GameObject.Find("MUI_Camera").GetComponent<Camera>();
		if ( muiCamera == null ) {
			Debug.LogError("MUI_Camera component not found!");
		}
		
		if ( doLog )
			Debug.Log ( "buttonStartPosition : "+buttonStartPosition +" ScreenToWorldPoint transform : "+muiCamera.ScreenToWorldPoint(transform.position) );
		
		// Without an Inspector assignment, an active object tagged PlayerTAG becomes the target.
		if ( playerMoveController == null ) {
			//try to find the element with the assigned TAG
			playerMoveController = GameObject.FindGameObjectWithTag(PlayerTAG);
		}
		
		// OnBeganMOBILE sends to playerMoveController, so a control without one deactivates
		// itself.
		if ( playerMoveController == null ) {
			Debug.LogError ( "Player Controller NOT Found, assign manually or TAG PlayerController as <Player>" );
			gameObject.active = false;
		}
		
		renderer.material.color = new Color ( renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, disabledAlphaValue );
	}
	
	/// <summary>
	/// Brightens the control and writes its current value. stationaryOver touches reach it each
	/// frame, and acceleration mode re-runs it each frame through gotAccelerationData. Commands
	/// outside this switch, such as jump, only change the alpha.
	/// </summary>
	public void _OnMouseOverMOBILE() {
		renderer.material.color = new Color ( renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1f);
		if ( doLog )
			Debug.Log ( "OnMouseOverMOBILE : "+_MUICommand );
		
		switch ( _MUICommand ) {
		case MUICommand.moveLeft :
			if ( useAccelerationToMove ) {
				// Left and right both store -y rather than opposite signs; e.g. y = 0.25 stores
				// -0.25.
				isOVER_moveLeft_button = -_acceleration.y;
				PlayerPrefs.SetFloat("isOVER_moveLeft_button", isOVER_moveLeft_button);
			}
			else {
				isOVER_moveLeft_button = -1;
				PlayerPrefs.SetFloat("isOVER_moveLeft_button", isOVER_moveLeft_button);
			}
			break;
		case MUICommand.moveRight :
			if ( useAccelerationToMove ) {
				isOVER_moveRight_button = -_acceleration.y;
				PlayerPrefs.SetFloat("isOVER_moveRight_button", isOVER_moveRight_button);
			}
			else {
				isOVER_moveRight_button = 1;
				PlayerPrefs.SetFloat("isOVER_moveRight_button", isOVER_moveRight_button);
			}
			break;
		case MUICommand.moveForward :
			if ( useAccelerationToMove ) {
				// Forward and back both store the adjusted x; e.g. a raw x of -0.1 plus the
				// default 0.4 stores 0.3.
				isOVER_moveForward_button = _acceleration.x;
				PlayerPrefs.SetFloat("isOVER_moveForward_button", isOVER_moveForward_button);
			}
			else {
				isOVER_moveForward_button = 1;
				PlayerPrefs.SetFloat("isOVER_moveForward_button", isOVER_moveForward_button);
			}
			break;
		case MUICommand.moveBack :
			if ( useAccelerationToMove ) {
				isOVER_moveBack_button = _acceleration.x;
				PlayerPrefs.SetFloat("isOVER_moveBack_button", isOVER_moveBack_button);
			}
			else {
				isOVER_moveBack_button = -1;
				PlayerPrefs.SetFloat("isOVER_moveBack_button", isOVER_moveBack_button);
			}
			break;
		case MUICommand.camera_RotateLeft :
			if ( useAccelerationToMove ) {
				// Camera left/right use -y and up/down use -x, unlike forward/back movement, which
				// uses +x.
				isOVER_cameraRotateLeft_button = -_acceleration.y;
			}
			else {
				isOVER_cameraRotateLeft_button = -1;
			}
			PlayerPrefs.SetFloat("isOVER_cameraRotateLeft_button", isOVER_cameraRotateLeft_button);
			break;
		case MUICommand.camera_RotateRight :
			if ( useAccelerationToMove ) {
				isOVER_cameraRotateRight_button = -_acceleration.y;
			}
			else {
				isOVER_cameraRotateRight_button = 1;
			}
			PlayerPrefs.SetFloat("isOVER_cameraRotateRight_button", isOVER_cameraRotateRight_button);
			break;
		case MUICommand.camera_RotateUp :
			if ( useAccelerationToMove ) {
				isOVER_cameraRotateUP_button = -_acceleration.x;
			}
			else {
				isOVER_cameraRotateUP_button = 1;
			}
			PlayerPrefs.SetFloat("isOVER_cameraRotateUP_button", isOVER_cameraRotateUP_button);
			break;
		case MUICommand.camera_RotateDown :
			if ( useAccelerationToMove ) {
				isOVER_cameraRotateDown_button = -_acceleration.x;
			}
			else {
				isOVER_cameraRotateDown_button = -1;
			}
			PlayerPrefs.SetFloat("isOVER_cameraRotateDown_button", isOVER_cameraRotateDown_button);
			break;
		case MUICommand.genericTouchOver :
			if ( useAccelerationToMove ) {
				isOVER_genericTouchOver_button = -_acceleration.x;
			}
			else {
				isOVER_genericTouchOver_button = 1;
			}
			PlayerPrefs.SetFloat("isOVER_genericTouchOver_button", isOVER_genericTouchOver_button);
			break;
			
		// There is no tilt variant: the key is 1 while touched and 0 after exit, which
		// ShootingExample reads as its fire button.
		case MUICommand.shootAutomatic :
			isOVER_shoot_button = 1;
			PlayerPrefs.SetFloat("isOVER_shoot_button", isOVER_shoot_button);

			break;
		}
	}
		
	/// <summary>
	/// Receives Input.acceleration each frame from sendMUIEvents for tilt-driven controls and
	/// offsets x. It then re-runs the over handler, so the tilt value reaches PlayerPrefs every
	/// frame whether or not the control is touched.
	/// </summary>
	public void gotAccelerationData(Vector3 accel) {
		_acceleration = new Vector3(accel.x + accelerationDeviceInclinationVerticalFactor, accel.y, accel.z);
		
		if ( doLog )
			Debug.Log ( "_acceleration : "+_acceleration );
		
		_OnMouseOverMOBILE();
	}
	
	
	/// <summary>
	/// Dims the control and zeroes its key. In acceleration mode the movement and camera keys keep
	/// their last tilt value, while shootAutomatic and genericTouchOver are zeroed either way.
	/// </summary>
	public void _OnMouseExitMOBILE() {
		renderer.material.color = new Color ( renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, disabledAlphaValue );
		if ( doLog )
			Debug.Log ( "OnMouseExitMOBILE : "+_MUICommand );
		
		switch ( _MUICommand ) {
		case MUICommand.moveLeft :
			if ( useAccelerationToMove == false ) {
				isOVER_moveLeft_button = 0;
				PlayerPrefs.SetFloat("isOVER_moveLeft_button", isOVER_moveLeft_button);
			}
			break;
		case MUICommand.moveRight :
			if ( useAccelerationToMove == false ) {
				isOVER_moveRight_button = 0;
				PlayerPrefs.SetFloat("isOVER_moveRight_button", isOVER_moveRight_button);
			}
			break;
		case MUICommand.moveForward :
			if ( useAccelerationToMove == false ) {
				isOVER_moveForward_button = 0;
				PlayerPrefs.SetFloat("isOVER_moveForward_button", isOVER_moveForward_button);
			}
			break;
		case MUICommand.moveBack :
			if ( useAccelerationToMove == false ) {
				isOVER_moveBack_button = 0;
				PlayerPrefs.SetFloat("isOVER_moveBack_button", isOVER_moveBack_button);
			}
			break;
		case MUICommand.camera_RotateLeft :
			if ( useAccelerationToMove == false ) {
				isOVER_cameraRotateLeft_button = 0;
				PlayerPrefs.SetFloat("isOVER_cameraRotateLeft_button", isOVER_cameraRotateLeft_button);
			}
			break;
		case MUICommand.camera_RotateRight :
			if ( useAccelerationToMove == false ) {
				isOVER_cameraRotateRight_button = 0;
				PlayerPrefs.SetFloat("isOVER_cameraRotateRight_button", isOVER_cameraRotateRight_button);
			}
			break;
		case MUICommand.camera_RotateUp :
			if ( useAccelerationToMove == false ) {
				isOVER_cameraRotateUP_button = 0;
				PlayerPrefs.SetFloat("isOVER_cameraRotateUP_button", isOVER_cameraRotateUP_button);
			}
			break;
		case MUICommand.camera_RotateDown :
			if ( useAccelerationToMove == false ) {
				isOVER_cameraRotateDown_button = 0;
				PlayerPrefs.SetFloat("isOVER_cameraRotateDown_button", isOVER_cameraRotateDown_button);
			}
			break;
			
		case MUICommand.shootAutomatic :
			isOVER_shoot_button = 0;
			PlayerPrefs.SetFloat("isOVER_shoot_button", isOVER_shoot_button);
			break;
			
		case MUICommand.genericTouchOver :
			isOVER_genericTouchOver_button = 0;
			PlayerPrefs.SetFloat("isOVER_genericTouchOver_button", isOVER_genericTouchOver_button);
			break;
		}
	}
	
	/// <summary>
	/// Handles one-shot actions for tapOver touches and mouse enter; DontRequireReceiver means a
	/// player without the named method raises no error. changeWeapon uses BroadcastMessage so the
	/// player's children receive it too.
	/// </summary>
	public void OnBeganMOBILE() {
		renderer.material.color = new Color ( renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1f);
		if ( doLog )
			Debug.Log ( "OnBeganMOBILE : "+_MUICommand );
		
		switch ( _MUICommand ) {
			case MUICommand.jump : 
				playerMoveController.SendMessage("MUI_Jump", SendMessageOptions.DontRequireReceiver);
				break;
			case MUICommand.punch :
				playerMoveController.SendMessage("MUI_Punch", SendMessageOptions.DontRequireReceiver);
				break;
			case MUICommand.shoot :
				playerMoveController.SendMessage("MUI_Shoot", SendMessageOptions.DontRequireReceiver);
				break;
			case MUICommand.changeWeapon :
				playerMoveController.BroadcastMessage("MUI_ChangeWeapon", SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	
	
	/*** FROM SEND COMMAND ***/
	public void OnMouseOverMOBILE(int touchNum) {
		_OnMouseOverMOBILE();		
	}
	
	
	/**** MOVEJOYSTICK ****/
	private void OnMouseExitMOBILE(int touchNum){
		// This is the release path for every command: reset the key first, then re-center the
		// control if it is a joystick.
		_OnMouseExitMOBILE();
		onMouseUPMobile();
	}
	private void OnMouseBeganMOBILE(int touchNum) {
		OnBeganMOBILE();
	}
	/// <summary>
	/// Handles joystick drag for moveOver controls, turning the finger's offset from the rest point
	/// into two PlayerPrefs values. The point comes from Input.mousePosition, not from the touch
	/// that sendMUIEvents raycast.
	/// </summary>
	private void OnMouseMovedMOBILE(int touchNum) {
		renderer.material.color = new Color ( renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1f );
		if ( doLog )
			Debug.Log ( "OnMouseMovedMOBILE : "+_MUICommand );

		switch ( _MUICommand ) { 
			case MUICommand.moveJoystick:
				if ( useAccelerationToMove == false ) {
					Vector3 _touchPoint = muiCamera.ScreenToWorldPoint (Input.mousePosition);
					// The knob only follows when exactly one finger is down; with more fingers,
					// the output is still computed from the same point.
					if ( touchNum == 1 ) {
						if ( joystickOnlyForwardBackward == true ) {
							transform.position = new Vector3 ( transform.position.x, _touchPoint.y, transform.position.z );
						}
						else {
							transform.position = new Vector3 ( _touchPoint.x, _touchPoint.y, transform.position.z);
						}
					}
					
					// Screen up is placed on z so it reads as forward; e.g. a finger 0.5 right of
					// and 1.2 above the rest point gives (0.5, 0, 1.2) before the camera-local
					// conversion.
					Vector3 _movementDir = muiCamera.transform.InverseTransformDirection ( new Vector3 ( _touchPoint.x - buttonStartPosition.x, 0f, _touchPoint.y - buttonStartPosition.y ) );
					_movementDir.y = 0;
					
					// Forward/back carries direction only, so distance from the rest point does
					// not change its size.
					if ( _movementDir.z > 0f ) {
						_movementDir = new Vector3 ( _movementDir.x, _movementDir.y, 1f );
					}
					else if ( _movementDir.z < 0f ) {
						_movementDir = new Vector3 ( _movementDir.x, _movementDir.y, -1f );
					}
					else {
						_movementDir = new Vector3 ( _movementDir.x, _movementDir.y, 0f );
					}


					// Turn has a dead zone: with the defaults 0.3 and 0.1, x = 0.5 gives 0.1, x =
					// -0.5 gives -0.1 and x = 0.2 gives 0.
					if ( _movementDir.x > joystickHorizSensibility ) {
						_movementDir = new Vector3 ( joystickHorizRotationSpeed, _movementDir.y, _movementDir.z );
					}
					else if ( _movementDir.x < -1.0f * joystickHorizSensibility ) {
						_movementDir = new Vector3 ( -1.0f * joystickHorizRotationSpeed, _movementDir.y, _movementDir.z );
					}
					else {
						_movementDir = new Vector3 ( 0, _movementDir.y, _movementDir.z );
					}

					if ( doLog )
						Debug.Log ( "movement : "+ _movementDir );
				
					// The joystick reuses the moveBack and moveRight keys; inverting negates only
					// the forward value.
					if ( joyStickInvertForwardDirection == true ) {
						PlayerPrefs.SetFloat("isOVER_moveBack_button", -_movementDir.z);
					}
					else {
						PlayerPrefs.SetFloat("isOVER_moveBack_button", _movementDir.z);
					}

					PlayerPrefs.SetFloat("isOVER_moveRight_button", _movementDir.x );
				}
				break;
		}
		
	}
	/// <summary>
	/// Runs after every exit, but only a joystick reacts. It snaps back to its rest point even in
	/// acceleration mode, while its two keys are zeroed only outside that mode.
	/// </summary>
	private void onMouseUPMobile() {
		renderer.material.color = new Color ( renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, disabledAlphaValue );
		switch ( _MUICommand ) {
			case MUICommand.moveJoystick:
				transform.position = buttonStartPosition;
				if ( useAccelerationToMove == false ) {
					if ( doLog )
						Debug.Log ( "onMouseUPMobile" );
					PlayerPrefs.SetFloat("isOVER_moveBack_button", 0);
					PlayerPrefs.SetFloat("isOVER_moveRight_button", 0);
				}
				break;
		}
		
	}
	
	
	/**** ****/
	void OnMouseEnter() {
		OnBeganMOBILE();
	}
	void OnMouseOver() {
				
	}
	void OnMouseExit() {
			}
	void OnMouseDrag() {
				
	}
	void OnMouseUp() {
	}
}
