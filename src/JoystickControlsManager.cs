using UnityEngine;

public class JoystickControlsManager : MonoBehaviour 
{	
	public SubArrowDragAndTargetManager _arrowDragAndTargetManager;
	
	public GUITexture _speedThumb;
	
	public float   _minPixelInset_Y;
	public float  _maxPixelInset_Y;
	
	Rect defaultRect;
	
	// True from a press on the thumb until the pointer lets go.
	bool mbHeld;
	
	void Start()
	{
		Init();
		SetMinMaxPixelInset();
	}
	
	// The pointer held on the thumb pulls it to the pointer's height; letting go fires.
	void Update()
	{
		if(!IsHeld())
			return;
		if(_arrowDragAndTargetManager._inputHandler.isTouchEnded())
		{
			mbHeld = false;
			OnReleaseSpeedThumb();
		}
		else
			PullTab(_arrowDragAndTargetManager._inputHandler.touchPositions().y - _speedThumb.pixelInset.height / 2f);
	}
	
	public bool IsHeld()
	{
		InputCont mInput = _arrowDragAndTargetManager._inputHandler;
		if(mInput.isTouchBegan())
			mbHeld = _speedThumb.HitTest(mInput.touchPositions());
		return mbHeld;
	}
	
	/// <summary>
	/// Releases the arrow and puts the thumb back at its initialized rect.
	/// </summary>
	public void OnReleaseSpeedThumb()
	{
		_arrowDragAndTargetManager.ReleaseArrow();
		_speedThumb.pixelInset = defaultRect;
		
	}
	
	
	
	public void PullTab(float mPixelInsetY)
	{
		 // The allowed range sits 40 pixels below the configured min and max, and the same offset
		 // bounds are passed on.
		 mPixelInsetY = Mathf.Clamp(mPixelInsetY, _minPixelInset_Y-40,_maxPixelInset_Y-40);

		//FOR SPINE
		_speedThumb.pixelInset = new Rect(_speedThumb.pixelInset.x, mPixelInsetY, _speedThumb.pixelInset.width, _speedThumb.pixelInset.height);
		_arrowDragAndTargetManager.PullArrow((_minPixelInset_Y-40),  (_maxPixelInset_Y -40), _speedThumb.pixelInset.y);
        _arrowDragAndTargetManager.SetFieldOfView(_minPixelInset_Y-40,_maxPixelInset_Y-40,_speedThumb.pixelInset.y);
		// th main controll of the arrow pulling call back updation for  the progress bar
		_arrowDragAndTargetManager.CallBackProgressBarWidth ();
	}

	
	
	
	public void Init()
	{
		// Scales the thumb from a 480×320 layout. On a 960×640 screen every inset value doubles.
		float screenAspect_x = Screen.width/480f;
		float screenAspect_y = Screen.height/320f;
		
		// INITIALIZING _SpeedThumb
		_speedThumb.pixelInset = new Rect(_speedThumb.pixelInset.x*screenAspect_x, _speedThumb.pixelInset.y*screenAspect_y, 
			_speedThumb.pixelInset.width*screenAspect_x, _speedThumb.pixelInset.height*screenAspect_y);
		
		defaultRect = _speedThumb.pixelInset;
		
		// Moves the transform's viewport position into the pixel inset and then zeroes the
		// transform, so the thumb stays where it appeared on screen.
		defaultRect.x += _speedThumb.transform.position.x*Screen.width; 
		defaultRect.y += _speedThumb.transform.position.y*Screen.height; 
		
		_speedThumb.transform.position =new Vector3(0,0,_speedThumb.transform.position.z);
		_speedThumb.pixelInset = defaultRect;
	}
	
	
	// This Function is used to set _minPixelInset_Y, _maxPixelInset_Y according to the Screen height for bettersupport of resolution
	public void SetMinMaxPixelInset()
	{
		// This scales by height / 320 from the current values, so calling it twice compounds the
		// scaling.
		float screenAspect_y = Screen.height/320f;
		
		_minPixelInset_Y               = _minPixelInset_Y * screenAspect_y;
		_maxPixelInset_Y               = _maxPixelInset_Y * screenAspect_y;
	}
}
