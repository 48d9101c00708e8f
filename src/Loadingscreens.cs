/*
 * Shows the loading image for the mode stored in "LevelToLoad". After _delay seconds it starts one
 * asynchronous load of that scene index.
 */
using UnityEngine;

public class LoadingScreens : GUIItemsManager
{
	public float _delay = 0.02f;
	public Texture _classicModeLoading;
	public Texture _standardModeLoading;
	public GUITexture _loadingImageGuiTexture;
	float mfStartTime;
	bool mbLoadingDone;
	
	// Use this for initialization
	void Start ()
	{
		Init();
		// Scene 1 gets the classic image and scene 2 the standard image. Other values keep the
		// assigned texture.
		if (PlayerPrefs.GetInt("LevelToLoad") == 1)
		{
			_loadingImageGuiTexture.texture = _classicModeLoading;
		}
		if (PlayerPrefs.GetInt("LevelToLoad") == 2)
		{
			_loadingImageGuiTexture.texture = _standardModeLoading;
		}
		//made this to slowdown level loading
		mfStartTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( Time.time - mfStartTime >= _delay )
		if(!mbLoadingDone )
		{
			mbLoadingDone = true;
			Application.LoadLevelAsync( PlayerPrefs.GetInt("LevelToLoad") );
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
}
