/*
 * Shows the level-failed screen: it fills in the score and best-score labels, then plays the lost
 * sound once after a short delay. It also keeps the stored counts of level resets and coins, and
 * counts screen visits to ask for an app rating. Each exit button resets ChallengesLoader and
 * ScoreManager state, switches to "LoadingScreen" and starts an async scene load. The shared
 * mExitState flag and the load-time delay make sure only one exit runs. Purchase results come back
 * through Reciever and UpdateResetLevels, which keep the reset-count label, the cached count and
 * PlayerPrefs in step.
 */
using UnityEngine;

public class LevelFailedScreen : GUIItemsManager
{
	public GUIText _scoreText, _bestScoreText;
	public AudioClip _lostSoundClip;
	ScoreManager _scoreManager;
	/// <summary>
	/// Seconds after Start, measured from mLoadTime, before OnBackButton and OnSelectedEvent accept
	/// any input.
	/// </summary>
	public float _inputDelay = 0.02f;
	float mLoadTime;
	ChallengesLoader _challengeLoader;
	/// <summary>
	/// Set once the lost sound has played, so Update plays it only once.
	/// </summary>
	bool mIsPlayed = false;
	float mPlayWithDelay = 0.2f;
	GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	public Texture _loadingImageClassic;
	public Texture _loadingImageStandard;
	public string _resetBackScreenName;
	public GameObject _newHighScoreLogo;
	public GUIText _resetLevelPurcahseText;
	/// <summary>
	/// Cached copy of the "AP_ResetLevel" preference. Every handler that changes the count writes
	/// it back to PlayerPrefs and the label right away.
	/// </summary>
	int _resetLevelUseTimes;
	public GUIText _totalCoinsText;

	public float mfTimeDelay 	= 0.5f;
	public float mfBuildTypeDelay = 0.501f;
	
	public GameObject _GoRetryButton;
	public GameObject _GoMenuButton;
	public GameObject _GoShareScoreButton;
	
	private void Awake()
	{	
		// Turns background ads on and requests a full-screen ad as soon as the screen object
		// exists, before Start runs.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		int score = _scoreManager.GetGameScore();
		int bestScore = _scoreManager.GetBestScore() ;
		// Only a score below the best hides the new-high-score logo. For example, score 40 with
		// best 50 hides it, while equal scores leave it shown.
		if(score != bestScore)
		{
			if(score < bestScore)
			{
				_newHighScoreLogo.SetActive(false);
			}
		}	
		_scoreText.text = score.ToString();
		_bestScoreText.text = bestScore.ToString();
		mLoadTime = Time.time;
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;
		
		// The loading image depends on the current scene index: 1 uses the classic image, 2 the
		// standard image, and any other index keeps its texture.
		if(Application.loadedLevel == 1)
		{
			_loadingScreen.texture = _loadingImageClassic;
		}
		
		if(Application.loadedLevel == 2)
		{
			_loadingScreen.texture = _loadingImageStandard;
		}
		
		// A negative stored reset count is clamped to 0, so the label below never shows a negative
		// number on entry.
		if(PlayerPrefs.GetInt("AP_ResetLevel") < 0)
		{
			PlayerPrefs.SetInt("AP_ResetLevel", 0);
		}
		
		_resetLevelUseTimes = PlayerPrefs.GetInt("AP_ResetLevel");
		
		if(_resetLevelUseTimes == 0)
		{
			// With no resets left, the label offers a purchase instead of showing 0.
			_resetLevelPurcahseText.text = "Buy";
		}
		else
		{
			_resetLevelPurcahseText.text = _resetLevelUseTimes.ToString();
		}
		
		// Counts every visit to this screen. On visits 10, 20, 30 and so on, a rating request is
		// sent unless RateAppDone is already 2.
		PlayerPrefs.SetInt("OverTime", PlayerPrefs.GetInt("OverTime")+1);
		
		if(PlayerPrefs.GetInt("OverTime")%10 == 0 && PlayerPrefs.GetInt("RateAppDone") != 2)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty , OnRateAppComplete);
		}
		
		_totalCoinsText.text = PlayerPrefs.GetInt("AS3D_Coins").ToString();	
		
		// The buttons stay hidden for mfTimeDelay seconds, then Invoke shows them again.
		DisableButtons();
		
		Invoke("EnableButtons" , mfTimeDelay);
		
	}
	
	private void CustomType()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free:
			{
				break;
			}
			case eEXTERNAL_Build_Type.Premium:
			{
				break;
			}
			case eEXTERNAL_Build_Type.Custom:
			{
				_GoShareScoreButton.SetActive(false);
				break;
			}
		}
	}
	
	private void DisableButtons()
	{
		_GoRetryButton.SetActive(false);
		_GoShareScoreButton.SetActive(false);
		_GoMenuButton.SetActive(false);
	}
	
	private void EnableButtons()
	{
		_GoRetryButton.SetActive(true);
		_GoShareScoreButton.SetActive(true);
		_GoMenuButton.SetActive(true);
	}
	
	private void OnRateAppComplete(eEXTERNAL_REQ_TYPE reqType, string strData , string status)
	{
		// Only the exact status string "true" marks rating as done, which stops the request on
		// every tenth visit.
		if(status == "true")
		{
			PlayerPrefs.SetInt("RateAppDone", 2);
		}
	}
	
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Waits mPlayWithDelay seconds after Start, then plays the lost clip once.
		if(!mIsPlayed)
		if(Time.time - mLoadTime >= mPlayWithDelay)
		{
			AudioSource.PlayClipAtPoint(_lostSoundClip, Vector3.zero);
			mIsPlayed = true;
		}
	}
	
	/// <summary>
	/// Set by any exit path, so later taps or back presses can't start a second screen change or
	/// scene load.
	/// </summary>
	bool mExitState = false;
	
	public override void OnBackButton ()
	{
		// Does the same as the "Menu" button: it resets stage, level and score state and loads
		// scene 0 with reload turned off.
		if(!mExitState)
		if(Time.time - mLoadTime >= _inputDelay)
		{
			Debug.Log("level failed");
			AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
			_challengeLoader.ResetStageIndex();
			_challengeLoader.ResetLevelIndex();
			_scoreManager.ResetLevelScore();
			_scoreManager.ResetScore();
			GameManager.instance.SetReLoadScene(false);
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			mExitState = true;
			_scoreManager.RestartStage();
			AcheivmentManager.instance.ResetStaticValues();
			Application.LoadLevelAsync(0);
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Both checks below gate every branch, because the else-if chain sits inside the nested
		// ifs.
		if(!mExitState)
		if(Time.time - mLoadTime >= _inputDelay)
		{
			if(item.name == "Restart")
			{
				// Restart clears all stage, level and score progress and reloads the current scene
				// with reload turned on.
				print ("SCORE");
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				_scoreManager.ResetStageScore();
				_challengeLoader.ResetLevelIndex();
				_scoreManager.ResetLevelScore();
				_scoreManager.ResetScore();
				_challengeLoader.ResetStageIndex();
				GameManager.instance.SetReLoadScene(true);
				_screenManager.LoadScreen("LoadingScreen");
				_loadingScreen.enabled = true;
				mExitState = true;
				_scoreManager.RestartStage();
				
				// Restarting tops the reset count up to at least 3. For example, 1 becomes 3, and
				// 5 stays 5.
				if(PlayerPrefs.GetInt("AP_ResetLevel") < 3)
				{
					PlayerPrefs.SetInt("AP_ResetLevel", 3);
				}
				
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			else if(item.name == "ResetGame")
			{
				print ("score");
				// Sets mExitState with no scene load. The stored ResetBackScreen name lets the
				// confirmation screen's "No" return here.
				mExitState = true;
				_screenManager.LoadScreen("ResetConfirmationScreen");
				PlayerPrefs.SetString("ResetBackScreen", _resetBackScreenName);
			}
			else if(item.name == "ShareButton")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				// Sends the current score as a string to the external share request.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShareScore, _scoreManager.GetGameScore()+string.Empty , null);
			}
			else if(item.name == "Menu")
			{
				// Returns to the main menu: it clears progress, calls
				// AcheivmentManager.ResetStaticValues and loads scene 0.
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				_challengeLoader.ResetStageIndex();
				_challengeLoader.ResetLevelIndex();
				_scoreManager.ResetLevelScore();
				_scoreManager.ResetScore();
				GameManager.instance.SetReLoadScene(false);
				_screenManager.LoadScreen("LoadingScreen");
				_loadingScreen.enabled = true;
				mExitState = true;
				_scoreManager.RestartStage();
				AcheivmentManager.instance.ResetStaticValues();
				Application.LoadLevelAsync(0);
			}
			else if(item.name == "ResetLevel")
			{
				// Uses one stored reset and reloads the current scene. Only
				// ScoreManager.RestartLevel runs here, so stage and level indices are kept.
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				GameManager.instance.SetReLoadScene(true);
				_screenManager.LoadScreen("LoadingScreen");
				_loadingScreen.enabled = true;
				mExitState = true;
				_resetLevelUseTimes = _resetLevelUseTimes - 1;
				PlayerPrefs.SetInt("AP_ResetLevel", _resetLevelUseTimes);
				_resetLevelPurcahseText.text = _resetLevelUseTimes.ToString();
				_scoreManager.RestartLevel();
				Application.LoadLevelAsync(Application.loadedLevel);
			}
			else if(item.name == "MoreGames")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MoreGames, string.Empty,null);
			}
			else if(item.name == "AddResetLevel")
			{
				// Trades 100 coins for one reset. For example, 250 coins become 150 and the count
				// goes up by 1. With fewer than 100 coins nothing happens.
				int coins = PlayerPrefs.GetInt("AS3D_Coins");

				if(coins >= 100)
				{
					coins = coins - 100;
					PlayerPrefs.SetInt("AS3D_Coins", coins);
					_totalCoinsText.text = coins.ToString();
					PlayerPrefs.SetInt("AP_ResetLevel", PlayerPrefs.GetInt("AP_ResetLevel")+1);
					_resetLevelUseTimes = PlayerPrefs.GetInt("AP_ResetLevel");
					_resetLevelPurcahseText.text = PlayerPrefs.GetInt("AP_ResetLevel").ToString();
				}
			}
		}
	}
	
	void ResetCloudOffSet()
	{
		if(Application.loadedLevel == 1)
		{
			GameObject.Find("/terrain Mesh 1/Clouds").GetComponent<OffSetManager>().InitOffSet();
		}
	}
	
	/// <summary>
	/// Purchase callback. Only status "true" counts. Consumable item "1" adds 5 resets and item "2"
	/// adds 200 coins. The non-consumable sets AP_RemoveAdds and also adds 5 resets.
	/// </summary>
	public void Reciever(eEXTERNAL_REQ_TYPE reqType, string strData , string status)
	{
		if(status == "true")
		{
			switch(reqType)
			{		
				case eEXTERNAL_REQ_TYPE.InAppConsumable:
				{
					switch(strData)
					{
						case "1":
						{
							UpdateResetLevels();
							break;
						}
						case "2":
						{
							int coins = PlayerPrefs.GetInt("AS3D_Coins")+200;
							PlayerPrefs.SetInt("AS3D_Coins",coins);	
							_totalCoinsText.text = coins.ToString();
							break;
						}
					}
					break;
				}
				case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				{
					PlayerPrefs.SetInt("AP_RemoveAdds",1);
					UpdateResetLevels();
					break;
				}
			}
		}
	}
	
	private void UpdateResetLevels()
	{
		// Adds to the cached count, not a fresh PlayerPrefs read. This depends on Start and the
		// other handlers having kept the field in sync.
		_resetLevelUseTimes = _resetLevelUseTimes + 5;
		PlayerPrefs.SetInt("AP_ResetLevel", _resetLevelUseTimes);
		_resetLevelPurcahseText.text = _resetLevelUseTimes.ToString();
	}
}
