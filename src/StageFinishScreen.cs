/*
 * A stage-complete screen. Start finds the level, score and effects managers by scene path, shows
 * the current and best scores, picks a loading image by scene index, counts showings for a rating
 * prompt and grants a coin reward. Update plays the win sound and confetti once after a short
 * delay. The buttons advance, restart, reset, return to the menu or call external services, and
 * mExitState blocks input after most scene-changing choices.
 */
using UnityEngine;

public class StageFinishScreen : GUIItemsManager
{
	
	public GUIText _scoreText;
	public GUIText _bestScoreText;
	
	private ScoreManager mScoreManager;
	private ChallengesLoader mChallengeLoader;
	
	public AudioClip _winSoundClip;
	
	private float mLoadTime;
	private bool mIsPlayed;
	private float mPlayWithDelay = 0.2f;
	
	private GUITexture _loadingScreen;
	
	public Texture _loadingImageClassic;
	public Texture _loadingImageStandard;
	public string _resetBackScreenName;
	public GameObject _newHighScoreLogo;
	
	private SpecialEffectsManager mSpecialEffectsManager;
	
	public AudioClip _buttonPressClip;
	public float _inputDelay = 0.02f;
	
	public GUIText _totalCoinsText;
	
	public bool _isCloneScreen;
	private bool mExitState;
	
	void Start ()
	{
		Init();
		mChallengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		mScoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		mSpecialEffectsManager = GameObject.Find("/GameManager/SpecialEffectsManager").GetComponent<SpecialEffectsManager>();
		int score = mScoreManager.GetGameScore();
		// GetBestScore also saves and submits a new best, so calling it here records the stage
		// result.
		int bestScore = mScoreManager.GetBestScore();
		
		// The logo stays visible when score equals best, which includes a new best, and is hidden
		// only when the score is lower.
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
		
		// load loading texture for the next level index
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;
		if(Application.loadedLevel == 1)
		{
			_loadingScreen.texture = _loadingImageClassic;
		}
		if(Application.loadedLevel == 2)
		{
			_loadingScreen.texture = _loadingImageStandard;
		}
		
		// The counter rises on every showing, so the prompt fires on the 10th, 20th and later
		// showings until a successful rating sets RateAppDone to 2.
		PlayerPrefs.SetInt("OverTime",PlayerPrefs.GetInt("OverTime") + 1);
		if(PlayerPrefs.GetInt("OverTime")%10 == 0 && PlayerPrefs.GetInt("RateAppDone") != 2)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,OnRateAppComplete);
		}
		int m_Coins = PlayerPrefs.GetInt("AS3D_Coins");
		
		// A clone screen shows the saved total without adding the 50-coin reward.
		if(!_isCloneScreen)
		{
			m_Coins += 50;
			PlayerPrefs.SetInt("AS3D_Coins",m_Coins);
		}
		_totalCoinsText.text = m_Coins.ToString();
	}
	
	void OnRateAppComplete(eEXTERNAL_REQ_TYPE reqType, string strData, string status)
	{
		if(status == "true")
		{
			PlayerPrefs.SetInt("RateAppDone",2);
		}
	}
	
	void Update()
	{
		//Show particles for stage complete
		if(!mIsPlayed && Time.time - mLoadTime >= mPlayWithDelay)
		{
			AudioSource.PlayClipAtPoint(_winSoundClip, Vector3.zero);
			mIsPlayed = true;
			mSpecialEffectsManager.ShowCelebrationEffects();
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(!mExitState)
		{
			// Input is accepted only after _inputDelay, which defaults to 0.02 seconds, has passed
			// since Start.
			if(Time.time - mLoadTime >= _inputDelay)
			{
				if(item.name == "NextStage")
				{
					
					_screenManager.LoadScreen("TransparentScreen");
					// The stage index is advanced before the current level is destroyed, and the
					// level score is cleared so the next stage starts from zero.
					mChallengeLoader.UpdateStage();
					mChallengeLoader.DestroyCurrentLevel();
					mScoreManager.ResetLevelScore();
					mScoreManager.RestartStage();
					
					// Scene 1 moves to the next stage in place through STAGE_TRANSITION, without
					// setting mExitState. Other scenes reload themselves asynchronously with the
					// reload flag set.
					if(Application.loadedLevel == 1)
					{
						GameManager.instance.SetGameStatus(GameManager.eGameStatus.STAGE_TRANSITION);
					}
					else
					{
						_screenManager.LoadScreen("LoadingScreen");
						_loadingScreen.enabled = true;
				
						mExitState = true;
						GameManager.instance.SetReLoadScene(true);
						ResetCloudOffSet();
						Application.LoadLevelAsync(Application.loadedLevel);
					}
				}
				else if(item.name == "Restart")
				{
					AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
					// Restart clears both scores and both indices, then reloads the current scene.
					mScoreManager.ResetScore();
					mScoreManager.ResetLevelScore();
					mChallengeLoader.ResetStageIndex();
					mChallengeLoader.ResetLevelIndex();
					GameManager.instance.SetReLoadScene(true);
			
					_screenManager.LoadScreen("LoadingScreen");
					_loadingScreen.enabled = true;
					mExitState = true;
					ResetCloudOffSet();
			
					// Raises AP_ResetLevel to at least 3 and never lowers it.
					if(PlayerPrefs.GetInt("AP_ResetLevel") < 3)
					{
						PlayerPrefs.SetInt("AP_ResetLevel",3);
					}	
					Application.LoadLevelAsync(Application.loadedLevel);
				}
				else if(item.name == "ResetGame")
				{
					AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
					mExitState = true;
					_screenManager.LoadScreen("ResetConfirmationScreen");
					ResetCloudOffSet();
			
					// Stores the screen name in PlayerPrefs under ResetBackScreen.
					PlayerPrefs.SetString("ResetBackScreen",_resetBackScreenName);
				}
				else if(item.name == "Menu")
				{
					AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
					mChallengeLoader.ResetStageIndex();
					mChallengeLoader.ResetLevelIndex();
					mScoreManager.ResetScore();
					mScoreManager.ResetLevelScore();
					// Menu clears scores, indices and achievement static values, leaves the reload
					// flag false, and loads scene 0 synchronously.
					GameManager.instance.SetReLoadScene(false);
					
					_screenManager.LoadScreen("LoadingScreen");
					_loadingScreen.enabled = true;
					mScoreManager.RestartStage();
					
					mExitState = true;
					ResetCloudOffSet();
					AcheivmentManager.instance.ResetStaticValues();
					Application.LoadLevel(0);
				}
				else if(item.name == "MoreGames")
				{
					// MoreGames and ShareScoreButton leave mExitState unset, so the screen stays
					// interactive.
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MoreGames,string.Empty,null);	
				}else if(item.name == "ShareScoreButton")
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShareScore,mScoreManager.GetGameScore()+string.Empty,null);
				}
			}
		}
	}
	
	public override void OnEntryAnimationCompleted()
	{	
		// Plays the win clip when the base class reports the entry animation done, separately from
		// the timed playback in Update.
		AudioSource.PlayClipAtPoint(_winSoundClip, Vector3.zero);
	}
	
	private void ResetCloudOffSet()
	{
		if(Application.loadedLevel == 1)
		{
			// Only scene 1 has this cloud object, found by its full hierarchy path.
			GameObject.Find("/terrain Mesh 1/Clouds").GetComponent<OffSetManager>().InitOffSet();
		}
	}
}
