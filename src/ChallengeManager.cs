using UnityEngine;

/// <summary>
/// Challenge manager is part of the core scripts,It does all the processing stuff
/// to check whether a level has been finished or failed on the basis of varrious factors
/// required according to level creation.
/// </summary>
public class ChallengeManager : MonoBehaviour {

	//Variable to store Targets To Clear.
	private int _targetToClear;
	
	//Variable to store Cleared Target.
	private int miClearedTargets;
	
	//Weopon Limits.
	public int _weoponLimit;
	
	//Variable to store Used Weopons.
	private int miUsedWeopon;
	
	//Condition to decide whether a level failed on the basis of Missed Consecutive Shots.
	public bool _isConsecutiveBased;
	
	//Limit to track Required Consecutive Shots.
	public int _requiredConsecutiveShots;
	
	//Tag Array For Target,Charachter and Enviroment To Check Hit.
	public string[] _targetTagsToCheck;
	/// <summary>
	/// Tag lists compared against the hit collider's tag; a tag found in none of the three lists
	/// leaves the shot with no outcome.
	/// </summary>
	public string[] _charachetrTagsToCheck;
	public string[] _enviromentTagsToCheck;
	
	//Instance Variable for Effect Manager.
	private SpecialEffectsManager _specialEffectsManager;
	
	//Variable to store Consicutive Shots Made.
	private int miConsecutiveShotsMade;
	
	//Instance variable to store apples from inpsector to make them move towards ground on charachter hit.
	public GameObject[] _apples;
	
	//Condition to decide wheather it is last level of the stage or not.
	public bool _isLastLevel;
	
	//Variable to Store remaining arrow Tex Ref.
	private GUIText _arrowsLeftText;
	/// <summary>
	/// Found on the "GameManager" object in Start; used to save level and stage scores and to add
	/// the per-hit score.
	/// </summary>
	private ScoreManager mScoreManager;
	
	//Challenge Message To Display.
	public string _challengeText = "Hit 4 Apples.You Have 10 Arrows";
	/// <summary>
	/// Prefab instantiated once in Start; its ChallengeDisplay component is given _challengeText.
	/// </summary>
	public GameObject _challengeDisplay;
	private ChallengeDisplay mChallengeDisplayManager;
	
	//Instance Variable To Store Multipler which change the score on the basis of
	// details of the challenge.
	public int _scoreMultiPlier = 1;
	
	//Condition to decide whether it is last stage of the game.
	public bool _isLastStageLevel;
	
	//Condition to track weatehr player shoot a shot on next apple with out missing.
	private bool mbPreviousAppleHit;
	
	
	/// <summary>
	/// Shown only when _isConsecutiveBased is set; their scene path depends on which scene is
	/// loaded.
	/// </summary>
	private GUITexture _ConsicutiveShotsBG;
	private GUIText _ConsicutiveShotsValue;
	
	//STATIC INSTANCE OBJECT.EASY RETRIVAL OF COMPONENET FROM OTHER SCRIPTS TO IMPROVE UPON
	//PERFORMANCE.
	public static ChallengeManager instance;
		
	//Instance Variable to check collision on raycast hit basis.
	private RaycastHit mHit;
	
	/// <summary>
	/// Runs before any Start, so other scripts can read instance from their own Start.
	/// </summary>
	void Awake(){
		instance = this;//Setting static instance object with the script object to be used from other
						// script for various purposos
	}
	
	// Use this for initialization
	void Start () 
	{
		// Registration happens in Start, so EventManager.instance must already be set by its own
		// Awake.
		EventManager.instance.SetChallengeManagerReference(this);//Setting Static Refrence In
																//Event manager
		
		//Getting Effect Manager Instance.
		_specialEffectsManager = GameObject.Find("/GameManager/SpecialEffectsManager").GetComponent<SpecialEffectsManager>();
		
		// Assumes the "GameManager" object carries a ScoreManager; a missing one throws here.
		mScoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		
		//Getting Stats Display References On The Basis Of Loaded Level.
		if(Application.loadedLevel == 1)
		{
			// Scene 1 keeps its stats under a StatsManager child; other scenes keep them directly
			// under GameManager.
			_arrowsLeftText = GameObject.Find("/GameManager/StatsManager/ArrowsLeft_Value").GetComponent<GUIText>();
			_ConsicutiveShotsBG = GameObject.Find("/GameManager/StatsManager/ContinuousShots_BG").guiTexture;
			_ConsicutiveShotsValue = GameObject.Find("/GameManager/StatsManager/ContinuousShots_Value").guiText;
		}else
		{
			_arrowsLeftText = GameObject.Find("/GameManager/ArrowsLeft_Value").GetComponent<GUIText>();
			_ConsicutiveShotsBG = GameObject.Find("/GameManager/ContinuousShots_BG").guiTexture;
			_ConsicutiveShotsValue = GameObject.Find("/GameManager/ContinuousShots_Value").guiText;
		}
		
		//Displaying Arrows Left.
		_arrowsLeftText.text = (_weoponLimit - miUsedWeopon).ToString();
		
		//Challenge Displaying Code.
		GameObject challengeDisplayObject = (GameObject)Instantiate(_challengeDisplay,_challengeDisplay.transform.position,Quaternion.identity);
		// The display is created per level instance and is not destroyed by this script.
		mChallengeDisplayManager = challengeDisplayObject.GetComponent<ChallengeDisplay>();
		mChallengeDisplayManager.SetText(_challengeText);
		
		//Getting Total Target To Clear On The Basis Of Child Object.No Childs Mean No Target.
		_targetToClear = this.transform.childCount;
		
		//Based On Condition Actvating Side Task Bar
		if(_isConsecutiveBased)
		{
			// When the level is not consecutive-based these labels are hidden but still updated on
			// environment hits.
			_ConsicutiveShotsBG.enabled = true;
			_ConsicutiveShotsValue.enabled = true;
			_ConsicutiveShotsValue.text = "Continuous Shots:    " + miConsecutiveShotsMade.ToString() + "/" + _requiredConsecutiveShots.ToString();
		}else
		{
			_ConsicutiveShotsBG.enabled = false;
			_ConsicutiveShotsValue.enabled = false;
		}
	}
	
	//Function To Check Wheather Hit Is Done On Target Or Not,Then Acuring Required Things.
	public void OnArrowHitSetGameStats(RaycastHit mHitReference)
	{
		//Assigning RayCastHit refrence to variable.
		mHit = mHitReference;
		
		//Checking Wheather Hit Object Is Target Or Not.
		if(IsHitOnTarget(mHit.collider.tag))
		{
			// Checks run target, then character, then environment; the first matching list wins
			// and ends the shot. Each branch counts the arrow once; character and environment
			// count it in AddUsedWeopons.
			AddUsedWeopons();
			OnTargetHit();
			return;
		}
	
		//Checking Wheather Hit Object Is Charachter Or Not.
		if(IsHitOnCharachter(mHit.collider.tag))
		{
			OnCharachterHit();
			return;
		}
	
		//Checking Wheather Hit Object Is Enviroment Or Not.
		if(IsHitOnEnviroment(mHit.collider.tag))
		{	
			OnEnviromentHit();
			return;
		}
		
	}
	
	/// <summary>
	/// Linear scan; an empty array always returns false.
	/// </summary>
	private bool IsHitOnTarget( string mHitObjectTag )
	{
		//Condition To check On Hit on target.
		bool mbIsHitOnTarget = false;
		
		//Loop To find if hit object tag exists.Incase in a set.
		for(int i = 0;i < _targetTagsToCheck.Length;i++)
		{
			if( mHitObjectTag == _targetTagsToCheck[i])
			{
				mbIsHitOnTarget = true;
				break;
			}
		}
		
		return mbIsHitOnTarget;
	}
	
	private bool IsHitOnCharachter( string mHitObjectTag )
	{
		//Condition To check On Hit on charachter.
		bool mbIsHitOnCharachter = false;
		
		//Loop To find if hit object tag exists.Incase in a set.
		for(int i = 0;i < _charachetrTagsToCheck.Length;i++)
		{
			if( mHitObjectTag == _charachetrTagsToCheck[i] ) 
			{
				mbIsHitOnCharachter = true;
				break;
			}
		}
		
		return mbIsHitOnCharachter;
	}
	
		private bool IsHitOnEnviroment( string mHitObjectTag )
	{
		//Condition To check On Hit on enviroment.
		bool mbIsHitOnEnviroment = false;
		
		//Loop To find if hit object tag exists.Incase in a set.
		for(int i = 0;i < _enviromentTagsToCheck.Length;i++)
		{
			if( mHitObjectTag == _enviromentTagsToCheck[i] ) 
			{
				mbIsHitOnEnviroment = true;
				break;
			}
		}
		
		return mbIsHitOnEnviroment;
	}

	//On Target hit is called here.
	public void OnTargetHit()
	{
		//Applying Acheivment.
		AcheivmentManager.instance.OnApplesHit();
		
		//Incrementing Cleared Target Length.		
		miClearedTargets++;
		
		// Stays true until ResetIsHitOnApple is called, which keeps an environment hit from
		// resetting the streak.
		mbPreviousAppleHit = true;
		
		//Until Weopon Limit Is Finished Check If Current Cleared Target Is For Level Finish.
		if(miUsedWeopon <= _weoponLimit)
		{
			//Challenge Condition Consecutive Shots.
			if(_isConsecutiveBased)
			{
				// Counts hits in consecutive mode; the streak only resets on an environment hit
				// when the previous shot was not an apple.
				miConsecutiveShotsMade++;
				
				_ConsicutiveShotsValue.text = "Continuous Shots:    " + miConsecutiveShotsMade.ToString() + "/" + _requiredConsecutiveShots.ToString();
				// Logs the streak count on every hit.
				Debug.Log(miConsecutiveShotsMade);
				//Condition for Challenge Complete.
				if(miClearedTargets == _targetToClear)
				{
					// Logs the streak again once all targets are cleared.
					Debug.Log(miConsecutiveShotsMade);
					//Checking On which consicutive target hit
					if(miConsecutiveShotsMade >= _requiredConsecutiveShots)		
					{
						if(!_isLastLevel)
						{
							// A level that is not the last of its stage finishes only itself and
							// saves the level score.
							GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FINISHED);
							Debug.Log("Level Finish");
						
							//Saving Required Scores.
							mScoreManager.OnLevelCompleteSetLevelScore();
						}
						else if(_isLastStageLevel)
						{
							// The final level of the final stage ends the game and grants both
							// completion achievements.
							GameManager.instance.SetGameStatus(GameManager.eGameStatus.LAST_STAGE_LASTLEVEL_FINISH);
							AcheivmentManager.instance.OnGameComplete();
							AcheivmentManager.instance.OnGameCompleteWithoutMurder();
						}
						else
						{
							// Last level of a non-final stage: the score below is also saved as
							// the stage score.
							GameManager.instance.SetGameStatus(GameManager.eGameStatus.STAGE_FINISHED);
						}
					}
					else
					{
						// All targets are down but the streak fell short, so the level fails even
						// with arrows left.
						GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FAILED);
						Debug.Log("Level Failed");
					}
				}
				else if( miUsedWeopon == _weoponLimit )
				{
					// The last arrow hit a target but targets remain, so the level fails.
					Debug.Log("Level Failed");
					GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FAILED);
				}
					
			}else if (miClearedTargets == _targetToClear && miUsedWeopon <= _weoponLimit)
			{		
				// Same outcome ladder as the consecutive branch, without the streak requirement.
				if(!_isLastLevel)
				{
					GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FINISHED);
					Debug.Log("Level Finish");
					
					//Saving Required Scores.
					mScoreManager.OnLevelCompleteSetLevelScore();
				}
				else if(_isLastStageLevel)
				{
					GameManager.instance.SetGameStatus(GameManager.eGameStatus.LAST_STAGE_LASTLEVEL_FINISH);
					AcheivmentManager.instance.OnGameComplete();
					AcheivmentManager.instance.OnGameCompleteWithoutMurder();
				}
				else
				{
					GameManager.instance.SetGameStatus(GameManager.eGameStatus.STAGE_FINISHED);
				}
			}else
			{
				// Last Wepon is being Used And Targets Are Still Left So Level Fail.
				if( miUsedWeopon == _weoponLimit && miClearedTargets != _targetToClear )
				{
					// The final arrow hit a target but targets remain, so no further arrows can
					// clear them.
					Debug.Log("Level Failed");
					GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FAILED);
				}
			}
		}
		else
		{
			//Condition for not including continuity checking to give 
			//if consecutive shots are failed in the end part some counts will be left for clearing.
			if(miClearedTargets != _targetToClear)
			{
				// Reached once used arrows exceed the limit; any target left fails the level.
				Debug.Log("Level Failed");
				GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FAILED);
			}
		}
		
		//If Score Multiplier Is 0,Then As Usual Make It 1 To Make Normal Score.
		if(_scoreMultiPlier < 1)
			_scoreMultiPlier = 1;
		
		//Adding Score Multiplier Even if Stage If Finishing,So That Total Achived Score Could Be 
		//Known On This Multilper Basis.
		mScoreManager.AddGameScore(_scoreMultiPlier);
		
		//On Stage Finish Set Stage Score.
		if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.STAGE_FINISHED)
		{
			//Set Stage Finish Score.
			mScoreManager.SetStageScore();
		}
	}
	

	//IF HIT ON CHARACHTER,LEVEL IS FAILED.
	public void OnCharachterHit()
	{
		//Applying Acheivment.
		AcheivmentManager.instance.OnHitCharachter();
		
		//Adding Ueopon Usage As Arrow Is Still there Could Be Used.
			AddUsedWeopons();
		
		//Settings Character Hit Sound
		GameManager.instance.OnCharachterHit();
		
		//Level Is Failed Because Charahter Is Hit.			
		GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FAILED);
		
		//Falling Down Apple,Sending Then Towards Ground.
		foreach( GameObject mApple in _apples)
		{
			// Releasing physics lets the apples fall once the character is hit.
			mApple.rigidbody.isKinematic = false;
			mApple.rigidbody.constraints = RigidbodyConstraints.None;
		}
	}
	
	//IF HIT ON ENVIROMENT,JUST SUBTRACT USED WEOPON COUNT,SO THAT NOT HIT score could be increased.
	public void OnEnviromentHit()
	{
		//Adding Ueopon Usage As Arrow Is Still there Could Be Used.
		AddUsedWeopons();
		
		//Final Last Weopon Is Used No Hit So Level Fail.
		if(miUsedWeopon == _weoponLimit && miClearedTargets != _targetToClear)
		{
			GameManager.instance.SetGameStatus(GameManager.eGameStatus.LEVEL_FAILED);
		}
		
		//Raising Arrow Generation Event Accordingly.
		if( !GameManager.instance.IsLevelComplete() && !GameManager.instance.IsLevelFailed() 
			&& !GameManager.instance.IsStageFinished() && !GameManager.instance.IsGameComplete()
		  )
		{
			//Event To Generate New Arrow.
			EventManager.instance.OnArrowCreation();
		}
		
		// Resets the streak only on a real miss: no apple hit just before, a nonzero streak, and a
		// goal not yet reached.
		if(miConsecutiveShotsMade != _requiredConsecutiveShots && miConsecutiveShotsMade != 0 && !mbPreviousAppleHit)
		{
			miConsecutiveShotsMade = 0;
			_ConsicutiveShotsValue.text = "Continuous Shots:    " + miConsecutiveShotsMade.ToString() + "/" + _requiredConsecutiveShots.ToString();			
		}
		
		//Consecuative Acheivement Resseting On Enviroment Hit.
		if(!mbPreviousAppleHit)
		{
			//Reseting Apple Aheivments.
			AcheivmentManager.instance.ResetAppleHit();
		}
	}
	
	/// <summary>
	/// Counts one arrow and updates the arrows-left label.
	/// </summary>
	public void AddUsedWeopons()
	{
		miUsedWeopon++;
		_arrowsLeftText.text = (_weoponLimit - miUsedWeopon).ToString();
	}
	
	//On apple hit Reset True to False.
	public void ResetIsHitOnApple()
	{
		// Called from outside after an apple hit so that a later miss can break the streak again.
		mbPreviousAppleHit = false;
	}
}
