/*
 * Drives the pause menu. On entry it shows a full-screen ad, picks the loading image for the
 * current scene and hides its buttons for mfTimeDelay seconds. Resume switches back to
 * "PauseButton", whose entry animation restarts play. Restart reloads the current scene and Menu
 * loads scene 0, each after resetting ChallengesLoader and ScoreManager state. ResetGame stores
 * this screen's name so the confirmation screen can return to it.
 */
using UnityEngine;

public class PauseScreen : GUIItemsManager
{
	public bool isSideViewGame = false;
	string mBestScoreKey;
	ChallengesLoader _challengeLoader;
	ScoreManager _scoreManager;
	GUITexture _loadingScreen;
	public Texture _loadingImageClassic;
	public Texture _loadingImageStandard;
	public AudioClip _buttonPressClip;
	public string _resetBackScreenName;

	public float mfTimeDelay 	= 0.5f;
	
	public GameObject _GoResumeButton;
	public GameObject _GoRestartButton;
	public GameObject _GoMenuButton;
	
	private void Awake()
	{	
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		
		// The key depends only on the inspector flag isSideViewGame.
		if(isSideViewGame == true)
		{
			mBestScoreKey = "SideViewBest";	
		}
		else
		{
			mBestScoreKey = "FPSBest";
		}
		
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;
		if(Application.loadedLevel == 1)
		{
			_loadingScreen.texture = _loadingImageClassic;
		}
		
		if(Application.loadedLevel == 2)
		{
			_loadingScreen.texture = _loadingImageStandard;
		}
		
		// Hides the buttons, then Invoke shows them after mfTimeDelay seconds.
		DisableButtons();
		Invoke("EnableButtons" , mfTimeDelay);
		
	}
	
	private void DisableButtons()
	{
		_GoResumeButton.SetActive(false);
		_GoRestartButton.SetActive(false);
		_GoMenuButton.SetActive(false);
	}
	
	private void EnableButtons()
	{
		_GoResumeButton.SetActive(true);
		_GoRestartButton.SetActive(true);
		_GoMenuButton.SetActive(true);
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// The else-if chain binds to the inner if, so every branch needs the Settled state.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		if(item.name == "Resume")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
			_screenManager.LoadScreen("PauseButton");
		}
		else if(item.name == "Restart")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
			_challengeLoader.ResetStageIndex();
			_challengeLoader.ResetLevelIndex();
			_scoreManager.ResetLevelScore();

			_scoreManager.RestartStage();
			
			_scoreManager.ResetScore();
			_scoreManager.ResetLevelScore();
			// Reload is true here and false for Menu, which tells GameManager whether the same
			// scene comes back.
			GameManager.instance.SetReLoadScene(true);
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			Application.LoadLevelAsync(Application.loadedLevel);
		}
		else if(item.name == "Menu")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
			_challengeLoader.ResetStageIndex();
			_challengeLoader.ResetLevelIndex();
			_scoreManager.ResetLevelScore();
			_scoreManager.RestartStage();
			
			_scoreManager.ResetScore();
			_scoreManager.ResetLevelScore();			
			GameManager.instance.SetReLoadScene(false);
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			
			Application.LoadLevelAsync(0);
		}
		else if(item.name == "ResetGame")
		{
			_screenManager.LoadScreen("ResetConfirmationScreen");
			// ResetGameScreen's "No" reads this name to return to this screen.
			PlayerPrefs.SetString("ResetBackScreen", _resetBackScreenName);
		}
	}
	
	public override void OnBackButton ()
	{
		// The back key resumes like the Resume button, with no Settled check.
		AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
		_screenManager.LoadScreen("PauseButton");
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
}
