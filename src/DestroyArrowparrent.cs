using UnityEngine;

/// <summary>
/// Career mode: replaces the arrow parent with a fresh copy of its template, starts Destroycall's
/// timed camera reset and points the camera's SmoothLookAtCS at the new arrow.
/// </summary>
public class DestroyArrowparrent : MonoBehaviour
{
	public static DestroyArrowparrent instance;
	
	// Template named "ArrowParrent", so each copy is "ArrowParrent(Clone)".
	public GameObject _arrowParrent;
	public Destroycall _destroycall;
	public SmoothLookAtCS _smoothLookAt;
	
	GameObject mArrowParrent;
	
	void Awake ()
	{
		instance = this;
	}
	
	public void recreate()
	{
		if(mArrowParrent != null)
			Destroy(mArrowParrent);
		mArrowParrent = (GameObject)Instantiate(_arrowParrent);
		
		// Destroycall puts the camera back half a second from now.
		_destroycall.currenttime = Time.time;
		_destroycall.Destroy = true;
		
		_smoothLookAt.reset();
		// The old copy may still be found by name until the frame ends.
		_smoothLookAt.target = mArrowParrent;
	}
}
