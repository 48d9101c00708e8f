using UnityEngine;

/// <summary>
/// Shows one screen at a time, made from the screen templates by name; Escape released goes to
/// the shown screen's OnBackButton.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	// Screen templates, matched by their object name.
	public GameObject[] _screens;
	
	// Loaded in Start when not empty.
	public string _firstScreen;
	
	GUIItemsManager mShownScreen;
	
	void Start ()
	{
		if(!string.IsNullOrEmpty(_firstScreen))
			LoadScreen(_firstScreen);
	}
	
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape) && mShownScreen != null)
			mShownScreen.OnBackButton();
	}
	
	/// <summary>
	/// Ends the shown screen and creates the named one; an unknown name loads nothing.
	/// </summary>
	public void LoadScreen(string name)
	{
		GameObject template = null;
		foreach(GameObject screen in _screens)
		{
			if(screen.name == name)
				template = screen;
		}
		if(template == null)
			return;
		
		if(mShownScreen != null)
		{
			mShownScreen.OnExitAnimationCompleted();
			Destroy(mShownScreen.gameObject);
		}
		
		GameObject shown = (GameObject)Instantiate(template);
		mShownScreen = shown.GetComponent<GUIItemsManager>();
		mShownScreen._screenManager = this;
	}
}
