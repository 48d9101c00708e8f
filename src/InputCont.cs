using UnityEngine;

/// <summary>
/// One pointer for the game: the first touch when _checkIsMobile, mouse button 0 otherwise.
/// </summary>
public class InputCont : MonoBehaviour
{
	public static InputCont instances;
	
	// Set by CheckPlatform on mobile platforms.
	public bool _checkIsMobile;
	
	// Mouse position at the end of the last frame, for the mouse delta.
	Vector3 mLastMousePosition;
	
	void Awake ()
	{
		instances = this;
		mLastMousePosition = Input.mousePosition;
	}
	
	void LateUpdate ()
	{
		mLastMousePosition = Input.mousePosition;
	}
	
	bool IsFirstTouch(TouchPhase phase)
	{
		return Input.touchCount > 0 && Input.GetTouch(0).phase == phase;
	}
	
	// A press on a shown screen item is that screen's, so it begins nothing here.
	public bool isTouchBegan()
	{
		bool began = _checkIsMobile ? IsFirstTouch(TouchPhase.Began) : Input.GetMouseButtonDown(0);
		if(began)
			foreach(GUIItem item in FindObjectsOfType(typeof(GUIItem)))
				if(item.guiTexture.HitTest(touchPositions()))
					return false;
		return began;
	}
	
	// True for as long as the pointer is held, moving or not.
	public bool isTouchStationary()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 && !isTouchEnded();
		return Input.GetMouseButton(0);
	}
	
	public bool isTouchMoving()
	{
		if(_checkIsMobile)
			return IsFirstTouch(TouchPhase.Moved);
		return Input.GetMouseButton(0) && deltaXAndDeltaY() != Vector2.zero;
	}
	
	public bool isTouchEnded()
	{
		if(_checkIsMobile)
			return IsFirstTouch(TouchPhase.Ended) || IsFirstTouch(TouchPhase.Canceled);
		return Input.GetMouseButtonUp(0);
	}
	
	public Vector3 touchPositions()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Vector3.zero;
		return Input.mousePosition;
	}
	
	// Pointer movement since the last frame, in pixels.
	public Vector2 deltaXAndDeltaY()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 ? Input.GetTouch(0).deltaPosition : Vector2.zero;
		if(Input.GetMouseButtonDown(0))
			return Vector2.zero;
		Vector3 delta = Input.mousePosition - mLastMousePosition;
		return new Vector2(delta.x, delta.y);
	}
}
