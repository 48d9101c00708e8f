using UnityEngine;

/// <summary>
/// Loads stage and level prefabs and moves camera and character between stages; stage progress is
/// stored in PlayerPrefs per view type.
/// </summary>
public class ChallengesLoader : MonoBehaviour {

	//Instance variable to store level which needs to be creared for each stage.
	public GameObject[] _stageOne;
	public GameObject[] _stageTwo;
	public GameObject[] _stageThree;
	public GameObject[] _stageFour;
	public GameObject[] _stageFive;

	//Instance Array To store camera move distances.
	public float[] _camDistances;
	
	//Instance Array To store character move distances.
	public float[] _charachterDistances;
	private GameObject mLoadedLevel;
	
	//Instance variable to get reference of main camera for camera shift on stage change.
	public Transform _mainCamera;
	
	//Instance variable to store camera stop position.
	private Vector3 mCameraStopPosition;
	
	//Instance variable to determine the distance to shift the character.
	public float _camDistanceToShift = 5f;
	
	//Instance Variable To store stage id to donow the stage number.
	private static int mCurrentStageIndex;
	/// <summary>
	/// Static, so the level index survives scene reloads within a session but is not saved.
	/// </summary>
	private static int mCurrentLevelIndex;
	private string mStageKey = string.Empty;
	
	//Instance Referecnce For Screen Manager.
	public ScreenManager _screenManager;
	
	//Instance Reference For Stage Text.
	public GUIText _stageText;
	public GUIText _levelText;
	
	//Instance Reference Of The Transform On Which Which Level Is Loaded.
	public Transform _levelCreationPoint;
	public bool isSideView;
	
	//Instance Referecne Of Charachter Displacement.
	public Transform _aiCharachter;
	private Vector3 mCharachterPosition;
	
	// Use this for initialization
	void Start () {
		//Initiliazing Stage Text With Current Stage.
		if(isSideView)
		{
			// The key chooses separate saved stage progress for side view and FPS view.
			mStageKey = "SideViewStage";
		}else
		mStageKey = "FPSViewStage";
		
		// Returns 0 when the key has never been saved, so a fresh install starts at stage one.
		mCurrentStageIndex = PlayerPrefs.GetInt(mStageKey);
		
		// Stored indices are zero-based; labels show them plus one.
		_stageText.text = (mCurrentStageIndex + 1).ToString();
		_levelText.text = (mCurrentLevelIndex + 1).ToString();
	}
	
	public void SetCameraAndCharachter()
	{
		if(isSideView)
		{
			mStageKey = "SideViewStage";
		}else
		mStageKey = "FPSViewStage";
		
		mCurrentStageIndex = PlayerPrefs.GetInt(mStageKey);
		
		// With the branch always taken, stages above 0 use the per-stage distance tables, indexed
		// by stage, so each table needs an entry for every stage.
		if ( IsIpod_Iphone() && mCurrentStageIndex > 0 )
		{
			//Setting Original Position Of Contents.
			if(isSideView)
				_mainCamera.position = _mainCamera.position + _mainCamera.forward * _camDistances[mCurrentStageIndex];
			
			// The character moves backward along its own forward axis.
			_aiCharachter.position = _aiCharachter.position + -_aiCharachter.forward * _charachterDistances[mCurrentStageIndex];
			
		}else
		{
			//Setting Original Position Of Contents.
			if(isSideView) 
				_mainCamera.position = _mainCamera.position + _mainCamera.forward * _camDistanceToShift * mCurrentStageIndex;
			
			// Fallback: fixed steps per stage, for example 2.5 * stage 3 = 7.5 units.
			_aiCharachter.position = _aiCharachter.position + -_aiCharachter.forward * 2.5f * mCurrentStageIndex;
		}
	}
	
	//Update Only Used For Stage Transitons.
	void Update()
	{
		// Runs only during STAGE_TRANSITION; the move speed equals the table distance per second,
		// so a transition takes about a second.
		if( GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.STAGE_TRANSITION )
		{
			//Camera Moving Forward Behind Enemies..
			if( IsIpod_Iphone() )
			{
				if(isSideView)
					_mainCamera.position = Vector3.MoveTowards(_mainCamera.position,mCameraStopPosition,_camDistances[mCurrentStageIndex] * Time.deltaTime);
			
				//Charachters Shifting To Ahead.
				_aiCharachter.position = Vector3.MoveTowards(_aiCharachter.position,mCharachterPosition,_charachterDistances[mCurrentStageIndex] * Time.deltaTime);
			
			}else
			{
				if(isSideView)
					_mainCamera.position = Vector3.MoveTowards(_mainCamera.position,mCameraStopPosition,_camDistanceToShift * Time.deltaTime);
			
				//Charachters Shifting To Ahead.
				_aiCharachter.position = Vector3.MoveTowards(_aiCharachter.position,mCharachterPosition,5.0f * Time.deltaTime);
			}
			
			// Exact Vector3 equality depends on MoveTowards landing on the target. In FPS view the
			// camera never moves, and UpdateStage sets the stop position to where it stands.
			if(_mainCamera.position  == mCameraStopPosition)
			{
				//Assigning Pause Button To Screen Animation.
				_screenManager.LoadScreen("PauseButton");
				
				//Loading Stage For Current Index.
				LoadStage_Level();
				
				//Calling Event For New Arrow Generation.
				EventManager.instance.OnArrowCreation();
				
				// The level is loaded and an arrow is requested before RUNNING, so input resumes
				// with content in place.
				GameManager.instance.SetGameStatus(GameManager.eGameStatus.RUNNING);
			}	
		}
	}
	
	/// <summary>
	/// Rereads the saved stage. Stages 0–4 are supported; any other index loads nothing and keeps
	/// the previous reference. mCurrentLevelIndex must be within that stage's array.
	/// </summary>
	public void LoadStage_Level()
	{
		if(isSideView)
		{
			mStageKey = "SideViewStage";
		}else
		mStageKey = "FPSViewStage";
		
		mCurrentStageIndex = PlayerPrefs.GetInt(mStageKey);
		
		//Loading Level On The Basis Of Stage
		if(mCurrentStageIndex == 0)
			mLoadedLevel = (GameObject)Instantiate(_stageOne[mCurrentLevelIndex],_levelCreationPoint.position,_stageOne[mCurrentLevelIndex].transform.rotation);
		// Separate ifs, not else-ifs; only one matches because the index has a single value.
		if(mCurrentStageIndex == 1)
			mLoadedLevel = (GameObject)Instantiate(_stageTwo[mCurrentLevelIndex],_levelCreationPoint.position,_stageTwo[mCurrentLevelIndex].transform.rotation);
		if(mCurrentStageIndex == 2)
			mLoadedLevel = (GameObject)Instantiate(_stageThree[mCurrentLevelIndex],_levelCreationPoint.position,_stageThree[mCurrentLevelIndex].transform.rotation);
		if(mCurrentStageIndex == 3)
			mLoadedLevel = (GameObject)Instantiate(_stageFour[mCurrentLevelIndex],_levelCreationPoint.position,_stageFour[mCurrentLevelIndex].transform.rotation);
		if(mCurrentStageIndex == 4)
			mLoadedLevel = (GameObject)Instantiate(_stageFive[mCurrentLevelIndex],_levelCreationPoint.position,_stageFive[mCurrentLevelIndex].transform.rotation);
	}
	
	//Moving On To Next Stage.
	public void UpdateStage()
	{
		//Incrementing Stage Counter From Outside.
		mCurrentStageIndex ++;
		// Saves the new stage right away, so quitting during the transition resumes at the new
		// stage.
		PlayerPrefs.SetInt(mStageKey,mCurrentStageIndex);
		
		//Assigning To Stage Text.
		_stageText.text = (mCurrentStageIndex + 1).ToString();
		
		//Starting From First Level Of The Stage.
		ResetLevelIndex();
		
		// In FPS view the camera stays where it is; side view sets its stop further on below.
		mCameraStopPosition = _mainCamera.position;
		
		if ( IsIpod_Iphone() && mCurrentStageIndex > 0 )
		{
			//Setting Camera Stop Position.
			if(isSideView)
				mCameraStopPosition = _mainCamera.position + _mainCamera.forward * (_camDistances[mCurrentStageIndex] - _camDistances[mCurrentStageIndex - 1]); 
			
			// The step is the difference between cumulative distances, for example 12 - 8 = 4
			// units for stage 2 after stage 1.
			mCharachterPosition = _aiCharachter.position + -_aiCharachter.forward * (_charachterDistances[mCurrentStageIndex] - _charachterDistances[mCurrentStageIndex - 1]);
		}else
		{
			//Setting Camera Stop Position.
			if(isSideView)
				mCameraStopPosition = _mainCamera.position + _mainCamera.forward * (_camDistanceToShift); 
			
			// Fallback target scales with the stage index, unlike the fixed camera step above.
			mCharachterPosition = _aiCharachter.position + -_aiCharachter.forward * (2.5f) * mCurrentStageIndex;
		}
	}
	
	public void ResetStageIndex()
	{
		// Uses mStageKey as last set, so Start or a loader method must run first to pick the
		// view's key.
		PlayerPrefs.SetInt(mStageKey, 0);
		
		mCurrentStageIndex = PlayerPrefs.GetInt(mStageKey);
		
		_stageText.text = (mCurrentStageIndex + 1).ToString();
	}
	
	/// <summary>
	/// Destroys the current level and loads the next one in the same stage; the index is not
	/// bounds-checked here.
	/// </summary>
	public void JumpOnNextLevel()
	{
		//Jumping Current Level.
		mCurrentLevelIndex ++;

		//Updating Current Level Text On Display;
		_levelText.text = (mCurrentLevelIndex + 1).ToString();
		
		//Destroying Previous Level.
		Destroy(mLoadedLevel);
		
		//LoadStage To load next level.
		LoadStage_Level();
	}
	
	public void ResetLevelIndex()
	{
		// Level counters restart for each stage.
		mCurrentLevelIndex = 0;
		_levelText.text = (mCurrentLevelIndex + 1).ToString();
	}
	
	public void DestroyCurrentLevel()
	{
		// Unity's overloaded null check also skips levels already destroyed.
		if(mLoadedLevel != null)
			Destroy(mLoadedLevel);
	}
	
	public int GetStageIndex()
	{
		// Reflects the last read or update, not necessarily PlayerPrefs if another loader changed
		// it.
		return mCurrentStageIndex;
	}
	
	/// <summary>
	/// Always true, so the table-based branches are the ones that run.
	/// </summary>
	private bool IsIpod_Iphone()
	{
			return true;
	}
}
