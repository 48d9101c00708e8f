/*
 * A singleton that holds the current game status and turns status changes into result screens.
 * SetGameStatus stores the status and at once asks ScreenManager for the matching screen. Level
 * completion waits one second; level failure picks one of two screens depending on whether the
 * character was hit. The Is* queries let other components decide whether play goes on.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public static GameManager instance;
	
	public enum eGameStatus
	{
		IDLE,
		RUNNING,
		PAUSED,
		LEVEL_FINISHED,
		STAGE_FINISHED,
		STAGE_TRANSITION,
		LAST_STAGE_LASTLEVEL_FINISH,
		LEVEL_FAILED
	};
	
	public eGameStatus _gameCurrentStatus;
	
	public ScreenManager _screenManager;
	
	/// <summary>
	/// Static, so the reload flag survives scene reloads while instance fields are recreated.
	/// </summary>
	private static bool mReLoadScene;
	/// <summary>
	/// Only OnCharachterHit writes this, so once true it stays true for this instance.
	/// </summary>
	private bool mIsHitOnCharachter;
	
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
	}
	
	// Use this for initialization
	void Start ()
	{
		// instance is assigned in Start rather than Awake, so other components must not read it
		// during their own Awake.
		instance = this;
	}
	
	//GameOver
	public bool IsGameOver()
	{
		// Same test as IsLevelFailed: a failed level counts as game over.
		if(_gameCurrentStatus == eGameStatus.LEVEL_FAILED)
		{
			return true;
		}
		return false;
	}
	
	//On Level Complete
	public bool IsLevelComplete()
	{
		if(_gameCurrentStatus == eGameStatus.LEVEL_FINISHED)
		{
			return true;
		}
		return false;
	}
	
	//IsLevel Failed
	public bool IsLevelFailed()
	{
		if(_gameCurrentStatus == eGameStatus.LEVEL_FAILED)
		{
			return true;
		}
		return false;
	}
	
	//is Stage Finished
	public bool IsStageFinished()
	{
		// A stage in transition also counts as finished, so EventManager spawns no arrows during
		// it.
		if(_gameCurrentStatus == eGameStatus.STAGE_FINISHED || _gameCurrentStatus == eGameStatus.STAGE_TRANSITION)
		{
			return true;
		}
		return false;
	}
	
	//IsGameComplete
	public bool IsGameComplete()
	{
		if(_gameCurrentStatus == eGameStatus.LAST_STAGE_LASTLEVEL_FINISH)
		{
			return true;
		}
		return false;
	}
	
	//Set Game status
	public void SetGameStatus(eGameStatus meStatus)
	{
		_gameCurrentStatus = meStatus;
		// IDLE, RUNNING, PAUSED and STAGE_TRANSITION match none of the checks below and load no
		// screen.
		LoadGameStatusScreen();
	}
	
	//Load Screens
	public void LoadGameStatusScreen()
	{
		if(_gameCurrentStatus == eGameStatus.LEVEL_FINISHED)
		{
			// Invoke looks the method up by name string, so renaming LoadLevelCompleteScreen
			// silently stops the screen from loading.
			Invoke("LoadLevelCompleteScreen",1.0f);
		}
		
		if(_gameCurrentStatus == eGameStatus.LEVEL_FAILED)
		{
			if(mIsHitOnCharachter)
			{
				_screenManager.LoadScreen("LevelFailedScreenCharachterHitUI2");
			}
			else
			{
				_screenManager.LoadScreen("LevelFailedScreen");	
			}
		}
		
		if(_gameCurrentStatus == eGameStatus.STAGE_FINISHED)
		{
			_screenManager.LoadScreen("StageFinishScreen");
		}
		
		if(_gameCurrentStatus == eGameStatus.LAST_STAGE_LASTLEVEL_FINISH)
		{
			_screenManager.LoadScreen("LastStage_LastLevel_FinishScreen");
		}
	}
	
	private void LoadLevelCompleteScreen ()
	{
		_screenManager.LoadScreen("LevelCompleteScreen");
	}
	
	public void OnCharachterHit()
	{
		mIsHitOnCharachter = true;
	}
	
	public bool IsHitOnCharachter()
	{
		return mIsHitOnCharachter;
	}
	
	public bool IsReLoadScene ()
	{
		return mReLoadScene;
	}
	
	public void SetReLoadScene(bool mbIsReLoadScene)
	{
		mReLoadScene = mbIsReLoadScene;
	}
}
