using UnityEngine;

public class CheckPlatform : MonoBehaviour
{
    private InputCont mSInputScript;
	public Transform _gameController;
  
	void Start ()
	{
		mSInputScript = _gameController.GetComponent<InputCont>();
		// Only these platforms set the flag. On any other platform _checkIsMobile keeps its
		// previous value.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
			// check and configure script mobile or desktop.. disable something if its in mobile script.
			mSInputScript._checkIsMobile = true;
		
		}
    
	}

	
}
