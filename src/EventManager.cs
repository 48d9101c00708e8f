/*
 * A singleton event hub. Awake wires the arrow-creation delegate to the arrow generator. InitGame
 * fires it once after loading the stage and level, and each arrow hit fires it again while play
 * continues.
 */
using UnityEngine;

public class EventManager : MonoBehaviour 
{
	//Delegate Implementation
	public delegate void CreateArrow();
	public CreateArrow OnArrowCreation;
	public delegate void GameEvent();
	public GameEvent OnGamePause;
	public GameEvent OnGameResume;

	public ArrowGenerationManager _arrowGenerationManager;
	private ChallengeManager mChallengeManager;
	public ChallengesLoader _challengeLoader;
	
	//Instance
	public static EventManager instance;
	
	void Awake()
	{
		instance = this;
		// _arrowGenerationManager must be assigned in the inspector, or this throws during Awake.
		OnArrowCreation += _arrowGenerationManager.OnArrowCreation;
		
		_challengeLoader.SetCameraAndCharachter();
	}
	
	public void OnArrowHit(RaycastHit hit, Transform mArrowTransform)
	{
		// mChallengeManager is set only through SetChallengeManagerReference, which must run
		// before the first hit.
		mChallengeManager.OnArrowHitSetGameStats(hit);
		// A new arrow is spawned only when the level is not complete or failed, the stage is not
		// finished or in transition, and the game is not complete.
		if(!GameManager.instance.IsLevelComplete() && !GameManager.instance.IsLevelFailed() && !GameManager.instance.IsStageFinished() && !GameManager.instance.IsGameComplete())
		OnArrowCreation();
	}
	
	public void SetChallengeManagerReference(ChallengeManager mChallengeReference)
	{
		mChallengeManager = mChallengeReference;
	}
	
	public void InitGame()
	{
		_challengeLoader.LoadStage_Level();
		OnArrowCreation();
	}
}
