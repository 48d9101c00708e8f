using UnityEngine;

/// <summary>
/// A tappable GUITexture of a screen: a press and a release both inside it call the screen's
/// OnSelectedEvent. Mouse button 0, or the first touch on mobile platforms.
/// </summary>
public class GUIItem : MonoBehaviour
{
	GUIItemsManager mManager;
	bool mIsPressed;
	
	void Update ()
	{
		// The screen is the nearest GUIItemsManager up the parents.
		for(Transform parent = transform; mManager == null && parent != null; parent = parent.parent)
			mManager = parent.GetComponent<GUIItemsManager>();
		
		bool isMobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player;
		bool isDown, isUp;
		Vector3 position;
		if(isMobile)
		{
			if(Input.touchCount == 0)
				return;
			Touch touch = Input.GetTouch(0);
			isDown = touch.phase == TouchPhase.Began;
			isUp = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
			position = touch.position;
		}
		else
		{
			isDown = Input.GetMouseButtonDown(0);
			isUp = Input.GetMouseButtonUp(0);
			position = Input.mousePosition;
		}
		
		if(isDown)
			mIsPressed = guiTexture.HitTest(position);
		if(isUp)
		{
			bool isSelected = mIsPressed && guiTexture.HitTest(position);
			mIsPressed = false;
			if(isSelected && mManager != null)
				mManager.OnSelectedEvent(this);
		}
		ShowState(mIsPressed, !isMobile && guiTexture.HitTest(position));
	}
	
	// Pressed, or the pointer over it; GUIItemButton shows it.
	protected virtual void ShowState(bool isPressed, bool isHover)
	{
	}
}
