/*
 * Drives every on-screen control each frame. At Start it sizes this camera from the screen aspect
 * and collects all objects tagged MUICommand. Each frame it raycasts every touch from this camera
 * and sends the hit control a message chosen by touch phase and button type. With no touches it
 * sends the exit message to every control, which is what resets held buttons. In acceleration mode
 * it feeds Input.acceleration to the flagged controls.
 */
using UnityEngine;
using System.Collections.Generic;

public class sendMUIEvents : MonoBehaviour {
	
	public GameObject[] MUICommands;
	public List<GameObject> MUIObjectUseAcceleration;
	public bool useInputAccelerationToMove;
	
	public int MUICommandLayer = 10;
	
	public float testCameraSize = 4.5f;
	
	void Start () {
		float _cameraAspect = camera.aspect;
		// Bands are tried in order and the first match wins; e.g. a 16:9 screen (1.777...) hits
		// the second band and gets size 5. An aspect outside every band keeps its existing size.
		if ( _cameraAspect > 1.6f && _cameraAspect < 1.7f ) {
			Debug.Log ( "res ANDROID : 1" );
			camera.orthographicSize = 5f;
		}
		else if ( _cameraAspect > 1.77f && _cameraAspect < 1.8f ) {
			Debug.Log ( "res ANDROID : 2" );
			camera.orthographicSize = 5f;
		}
		else if ( _cameraAspect > 1.6f && _cameraAspect < 1.71f ) {
			Debug.Log ( "res ANDROID : 3" );
			camera.orthographicSize = 5f;
		}
		else if ( _cameraAspect > 1.59f && _cameraAspect < 1.61f ) {
			Debug.Log ( "res ANDROID : 4" );
			camera.orthographicSize = 5.4f;
		}
		else if ( _cameraAspect > 1.49f && _cameraAspect < 1.51f ) {
			Debug.Log ( "res ANDROID : 5" );
			camera.orthographicSize = 5.8f;
		}
		
		
		MUICommands = GameObject.FindGameObjectsWithTag("MUICommand");
		
		if ( useInputAccelerationToMove == true ) {
			foreach ( GameObject GO in MUICommands ) {
				// Every object tagged MUICommand must carry getMUIEvents, since its component is
				// read without a null check.
				if ( GO.GetComponent<getMUIEvents>().canUseAcceleration == true ) {
					GO.GetComponent<getMUIEvents>().useAccelerationToMove = true;
					GO.GetComponent<Renderer>().enabled = false;
					MUIObjectUseAcceleration.Add ( GO );
				}
			}
		}
	}
	
	void Update () {
		//MUIObjectUseAcceleration
		if ( useInputAccelerationToMove == true ) {
			foreach ( GameObject GO in MUIObjectUseAcceleration ) {
				GO.SendMessage("gotAccelerationData", Input.acceleration);
			}
		}
		
		// With no finger down, every control gets an exit, which zeroes held keys and re-centers
		// joysticks, and touch handling is skipped.
		if ( Input.touchCount == 0 ) {
			foreach ( GameObject muiCommand  in MUICommands ) {
				muiCommand.SendMessage("OnMouseExitMOBILE", Input.touchCount);
			}
			return;
		}

		RaycastHit hit;
		// Ended and Canceled send the exit to whatever control is under the finger, whatever its
		// type, while other phases reach only a matching type. Input.touchCount, not the touch
		// index, is passed along.
		foreach (Touch touch in Input.touches) {
			if ( touch.phase == TouchPhase.Ended ) {
				Ray ray = camera.ScreenPointToRay (touch.position);
				if ( Physics.Raycast ( ray, out hit ) ) {
					// The raycast has no layer mask, so a collider on another layer in front of a
					// control blocks it.
					if ( hit.transform.gameObject.layer == MUICommandLayer ) {
						hit.transform.gameObject.SendMessage("OnMouseExitMOBILE", Input.touchCount);
					}
				}
			}
			else if ( touch.phase == TouchPhase.Canceled ) {
				Ray ray = camera.ScreenPointToRay (touch.position);
				if ( Physics.Raycast ( ray, out hit ) ) {
					if ( hit.transform.gameObject.layer == MUICommandLayer ) {
						hit.transform.gameObject.SendMessage("OnMouseExitMOBILE", Input.touchCount);
					}
				}
			}
			else if ( touch.phase == TouchPhase.Stationary ) {
				Ray ray = camera.ScreenPointToRay (touch.position);
				if ( Physics.Raycast ( ray, out hit ) ) {
					if ( hit.transform.gameObject.layer == MUICommandLayer && hit.transform.gameObject.GetComponent<getMUIEvents>()._MUICommandButtType == getMUIEvents.MUICommandButtType.stationaryOver ) {
						hit.transform.gameObject.SendMessage("OnMouseOverMOBILE", Input.touchCount);
					}
				}
			}
			else if ( touch.phase == TouchPhase.Moved ) {
				Ray ray = camera.ScreenPointToRay (touch.position);
				if ( Physics.Raycast ( ray, out hit ) ) {
					if ( hit.transform.gameObject.layer == MUICommandLayer && hit.transform.gameObject.GetComponent<getMUIEvents>()._MUICommandButtType == getMUIEvents.MUICommandButtType.moveOver ) {
						hit.transform.gameObject.SendMessage("OnMouseMovedMOBILE", Input.touchCount);
					}
				}

			}
			else if ( touch.phase == TouchPhase.Began ) {
				Ray ray = camera.ScreenPointToRay(touch.position);
				if ( Physics.Raycast ( ray, out hit ) ) {
					if ( hit.transform.gameObject.layer == MUICommandLayer && hit.transform.gameObject.GetComponent<getMUIEvents>()._MUICommandButtType == getMUIEvents.MUICommandButtType.tapOver ) {
						hit.transform.gameObject.SendMessage("OnMouseBeganMOBILE", Input.touchCount );
					}
				}
			}
		}
	}
}
