using UnityEngine;

public class GameStatus : MonoBehaviour {

	/// <summary>
	/// Different game states
	/// </summary>
	public enum EGameStates
	{
		/// <summary>
		/// This order differs from the event codes 1 to 4, so ChangeStates maps them explicitly.
		/// </summary>
		ISGUI, ISGAMEOVER, ISGAMEPAUSED,ACTIVE
	}
    
	/// <summary>
	/// Contains current selected state
	/// </summary>
	public EGameStates _currentGameStatus;
	public enum eGametype
	{
		CHAllENGE, CAREER
	}
	public eGametype _currentGameType;
	
	
	public static GameStatus instances;
	
	public int _arrowLimit;
	
	public int _cuurentStage;
	
	public int _totalGenerateArrow;
	
	ArrowGeneration mSArrowGen;
	
	
	public int _noOffApple;
	
	public bool _conjugativeShot;
	
	public bool  _conjugativeShotFinished;
	
	public int[] _conjugativeShotCount;
	
	public int i;
	
	public int _targetApple;
	
	public enum elevelCheck
	{ LEVEL_COMPLETE ,LEVEL_NOT_COMPLETE}
	
	/// <summary>
	/// This order differs from GameStatusCarrer.elevelCheck, so compare by name, not by int.
	/// </summary>
	public elevelCheck _levelCheckStatus = elevelCheck.LEVEL_NOT_COMPLETE;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ChangeStates(int i)
	{
		switch(i)
		{
			case 1:{
				_currentGameStatus = EGameStates.ISGUI;
			}break;
			case 2:{
				_currentGameStatus = EGameStates.ACTIVE;
			}break;
			case 3:{
				_currentGameStatus = EGameStates.ISGAMEPAUSED;
			}break;
			case 4:{
				_currentGameStatus = EGameStates.ISGAMEOVER;
			}break;
		}
	}
	
	/// <summary>
	/// Runs after each shot ends. While apples remain it clears the generator's guards and spawns
	/// again. i then indexes the new shot.
	/// </summary>
	public void loadArrow()
	{
		if(_currentGameType == eGametype.CHAllENGE)
		{
			if(_noOffApple > 0)
			{
				mSArrowGen._onlyOneGen = false;
				mSArrowGen._arrowObject = null;
				mSArrowGen.loadArrow();
				i=i+1;
			}
			if(_noOffApple <= 0)
			{
				if(_conjugativeShot == false)
				{
						_levelCheckStatus = elevelCheck.LEVEL_COMPLETE;
				}
				if(_conjugativeShot == true)
				{
					// Any window of _targetApple consecutive hits completes the level: a window
					// stops at its first miss and the search at the first full window. Windows
					// start at 0.._arrowLimit-_targetApple. Limit 5 and target 3 give starts 0, 1, 2
					// and reach index 4, so _conjugativeShotCount needs _arrowLimit entries.
					_conjugativeShotFinished = false;
					for(int i=0;i <= _arrowLimit - _targetApple && !_conjugativeShotFinished;i++)
					{
						for(int j=i;j < i+_targetApple;j++)
						{
							if(_conjugativeShotCount[j] == 1)
							{
								_conjugativeShotFinished = true;
							}
							else 
							{
								_conjugativeShotFinished = false;
								break;
							}
						}
					}
				}
				if(_conjugativeShot == true && _conjugativeShotFinished == true)
				{
					_levelCheckStatus = elevelCheck.LEVEL_COMPLETE;
				}
				// Game over is raised either way, and _levelCheckStatus tells a win from a loss.
				MyEvent.instances.onCheckGameStatus(4);
			}
		}
	}
	
	public void hitApple()
	{
		if(_currentGameType == eGametype.CHAllENGE)
		{
			_noOffApple = _noOffApple -1;
		}
		if(_conjugativeShot)
		{
			// The first arrow is spawned by ArrowGeneration.baseInit while i is 0, so i is the
			// zero-based number of the current shot.
			_conjugativeShotCount[i] = 1;
		}
	}
	
	public void baseInit()
	{
		// CollisionManager reaches this through instances, so this must run before any arrow
		// collides.
		instances = this;
		i = 0;
		_levelCheckStatus =	elevelCheck.LEVEL_NOT_COMPLETE;
		mSArrowGen = gameObject.GetComponent<ArrowGeneration>();
		MyEvent.instances.onCheckGameStatus += ChangeStates;
	}
	
}
