/*
 * Shows the end-of-level results: the current and best score, a new-best badge, fifty coins unless
 * it is a clone screen, and a rate-app prompt on every tenth visit. Its buttons stay hidden until
 * a short delay passes. Each button then steers the game through managers found by scene path.
 * Next level advances the challenge loader and resumes play. Restart and menu reset scores and
 * indices, then reload the current scene or scene 0 behind a loading image. Other buttons open the
 * shop, the reset confirmation, sharing or more games.
 */
using UnityEngine;

public class LevelCompletionScreen : GUIItemsManager 
{
	public GUIText _scoreText;
	public GUIText _bestScoreText;
	public GameObject _newHighScoreLogo;
	private ScoreManager mScoreManager;

	public AudioClip _winSoundClip;
	private float mLoadTime;
	private bool  mIsPlayed;
	private GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	public Texture _loadingImageClassic;
	public Texture _loadingImageStandard;

	private ResetGameScreen _resetGameScreen;

	private ChallengesLoader mChallengeLoader;

	public string _resetBackScreenName;
	private SpecialEffectsManager mSpecialEffectsManager;
	private float mPlayWithDelay = 0.2f;

	/// <summary>
	/// When true, the screen shows results without adding the completion coins.
	/// </summary>
	public bool _isCloneScreen;
	public GameObject _GoNextLevelButton;	
	public GameObject _GoRetryButton;	
	public GameObject _GoMenuButton;	
	public GameObject _GoShareScoreButton;	
	public float _inputDelay = 0.02f;
	public float mfTimeDelay = 0.5f;
	public float mfBuildTypeDelay = 0.501f;

	void Awake()
	{
		// Buttons start hidden so early taps do nothing; Start re-enables them through Invoke
		// after mfTimeDelay, 0.5 seconds by default.
		DisableButtons();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
	}

	// Use this for initialization
	void Start () {
	
		Init();
		// These hierarchy lookups need the named objects in the scene; if one is missing,
		// GetComponent is called on null and Start throws.
		mChallengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		mScoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		mSpecialEffectsManager = GameObject.Find("/GameManager/SpecialEffectsManager").GetComponent<SpecialEffectsManager>();

		int iScore = mScoreManager.GetGameScore();
		int iBestScore = mScoreManager.GetBestScore();
		_scoreText.text = iScore.ToString();
		_bestScoreText.text = iBestScore.ToString();

		// This amounts to iScore < iBestScore, so the badge stays visible on a tie too: 120
		// against a best of 120 shows it.
		if(iScore != iBestScore && iScore < iBestScore)
		{
			_newHighScoreLogo.SetActive(false);
		}

		mLoadTime = Time.time;
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;

		// Scene 1 gets the classic loading image and scene 2 the standard one; any other scene
		// keeps whatever texture is already set.
		if(Application.loadedLevel == 1)
		{
			_loadingScreen.texture = _loadingImageClassic;
		}

		if(Application.loadedLevel == 2)
		{
			_loadingScreen.texture = _loadingImageStandard;
		}

		// This counts each time a completion screen starts; at 10, 20, 30 and so on it asks for a
		// rating, unless "RateAppDone" holds 2.
		PlayerPrefs.SetInt("OverTime" , PlayerPrefs.GetInt("OverTime") + 1);

		if(PlayerPrefs.GetInt("OverTime")%10 == 0 && PlayerPrefs.GetInt("RateAppDone") != 2)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
		}

		int iCoins = PlayerPrefs.GetInt("AS3D_Coins");

		if(!_isCloneScreen)
		{
			iCoins += 50;
			PlayerPrefs.SetInt("AS3D_Coins",iCoins);
		}

		Invoke("EnableButtons",mfTimeDelay);
	}


	// For custom type of builds
	void CustomType()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
		case eEXTERNAL_Build_Type.Free:
			break;
		case eEXTERNAL_Build_Type.Premium:
			break;
		case eEXTERNAL_Build_Type.Custom:
			_GoShareScoreButton.SetActive(false);
			break;
		}
	}

	void DisableButtons()
	{
		_GoRetryButton.SetActive(false);
		_GoShareScoreButton.SetActive(false);
		_GoMenuButton.SetActive(false);
		_GoNextLevelButton.SetActive(false);
	}

	void EnableButtons()
	{
		_GoRetryButton.SetActive(true);
		_GoShareScoreButton.SetActive(true);
		_GoMenuButton.SetActive(true);
		_GoNextLevelButton.SetActive(true);
	}

	/// <summary>
	/// Static, so the count survives scene loads and is shared across screens. Every third
	/// NextLevel press asks for a rating and sets it back to 0 (1, 2, 3, prompt, 0).
	/// </summary>
	private static int miRateApp = 0;
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;

		Debug.Log("item Name : " + item.name);
		// Do game item selection stuff....
		if(item.name == "NextLevel")
		{			
			miRateApp ++;
			if(miRateApp == 3)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
				miRateApp = 0;
			}

			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			// The pause screen loads before the level advances and the status goes back to
			// RUNNING, with the level score cleared in between.
			_screenManager.LoadScreen("PauseButton");
			mChallengeLoader.JumpOnNextLevel();
			EventManager.instance.OnArrowCreation();
			mScoreManager.ResetLevelScore();
			GameManager.instance.SetGameStatus(GameManager.eGameStatus.RUNNING);

			ResetCloudOffSet();
		}
		else if(item.name == "Restart")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);

			mScoreManager.ResetScore();
			mScoreManager.ResetLevelScore();
			mChallengeLoader.ResetStageIndex();
			mChallengeLoader.ResetLevelIndex();
			// A true flag makes ClassicModeLoading skip its start button and enter play directly
			// after the reload.
			GameManager.instance.SetReLoadScene(true);

			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			ResetCloudOffSet();

			// The stored value is raised to at least 3 and never lowered here.
			if(PlayerPrefs.GetInt("AP_ResetLevel") < 3)
			{
				PlayerPrefs.SetInt("AP_ResetLevel" , 3);
			}

			// The current scene reloads asynchronously while the loading image stays enabled over
			// it.
			Application.LoadLevelAsync(Application.loadedLevel);
		}
		else if(item.name == "ResetGame")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);

			_screenManager.LoadScreen("ResetConfirmationScreen");
			PlayerPrefs.SetString("ResetBackScreen" , _resetBackScreenName);

			ResetCloudOffSet();
		}
		else if(item.name == "Menu")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			mChallengeLoader.ResetStageIndex();
			mChallengeLoader.ResetLevelIndex();

			mScoreManager.ResetScore();
			mScoreManager.ResetLevelScore();

			// False makes the next ClassicModeLoading wait for its start button.
			GameManager.instance.SetReLoadScene(false);

			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			mScoreManager.RestartStage();
			ResetCloudOffSet();
			AcheivmentManager.instance.ResetStaticValues();

			Application.LoadLevelAsync(0);
		}
		else if(item.name == "MoreGames")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MoreGames, string.Empty, null);
		}
		else if(item.name == "ShareButton")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			// Concatenating with an empty string turns the integer score into the string payload.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShareScore, mScoreManager.GetGameScore() + string.Empty, null);
		}
		else if(item.name == "Coins_+")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_screenManager.LoadScreen("ShopScreen");
		}
	}

	/// <summary>
	/// Back does the same as the Menu button: it resets everything and loads scene 0.
	/// </summary>
	public override void OnBackButton()
	{
		AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
		mChallengeLoader.ResetStageIndex();
		mChallengeLoader.ResetLevelIndex();
		
		mScoreManager.ResetScore();
		mScoreManager.ResetLevelScore();
		
		GameManager.instance.SetReLoadScene(false);
		
		_screenManager.LoadScreen("LoadingScreen");
		_loadingScreen.enabled = true;
		mScoreManager.RestartStage();
		ResetCloudOffSet();
		AcheivmentManager.instance.ResetStaticValues();
		
		Application.LoadLevelAsync(0);
	}

	public override void OnEntryAnimationCompleted()
	{
	}

	void ResetCloudOffSet()
	{
		// The cloud lookup only runs in scene 1; InitOffSet puts the scrolling texture back at
		// offset (0, 0).
		if(Application.loadedLevel == 1)
		{
			GameObject.Find("/terrain Mesh 1/Clouds").GetComponent<OffSetManager>().InitOffSet();
		}
	}
}
