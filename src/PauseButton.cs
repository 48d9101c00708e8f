/*
 * Acts as the in-game overlay with the pause button. It turns background full-screen ads off while
 * play is running. Pausing, by button or by back key, shows "Pause Screen" and sets the game
 * status to PAUSED. When this screen's entry animation finishes, which also happens on returning
 * from the pause screen, the game resumes.
 */
using UnityEngine;

public class PauseButton : GUIItemsManager
{
	ChallengesLoader _challengeLoader;
	ScoreManager _scoreManager;
	GUITexture _loadingScreen;
	
	private void Awake()
	{
		// Background ads stay off while this gameplay overlay exists, and OnExitAnimationCompleted
		// turns them back on.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Pauses only while the screen is Settled, the game is RUNNING and the tapped item is
		// "Pause".
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.RUNNING)
		if(item.name == "Pause")
		{
			_screenManager.LoadScreen("Pause Screen");
			EventManager.instance.OnGamePause();
			GameManager.instance.SetGameStatus( GameManager.eGameStatus.PAUSED );
		}
		
	}
	
	public override void OnBackButton ()
	{
		// Only a running game pauses; an ended level keeps its status for the end screens.
		if(GameManager.instance._gameCurrentStatus != GameManager.eGameStatus.RUNNING)
			return;
		_screenManager.LoadScreen("Pause Screen");
		EventManager.instance.OnGamePause();
		GameManager.instance.SetGameStatus( GameManager.eGameStatus.PAUSED );
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		// PauseScreen's Resume loads this screen again, so its entry animation is where play
		// resumes.
		EventManager.instance.OnGameResume();
		GameManager.instance.SetGameStatus( GameManager.eGameStatus.RUNNING );
	}
	
	public override void OnExitAnimationCompleted ()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
}
