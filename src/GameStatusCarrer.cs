using UnityEngine;

/// <summary>
/// Classic-mode counterpart of GameStatus, without the consecutive-shot rule.
/// </summary>
public class GameStatusCarrer : MonoBehaviour {

	/// <summary>
	/// Different game states
	/// </summary>
	public enum eGameStates
	{
		ISGUI, ISGAMEOVER, ISGAMEPAUSED,ACTIVE
	}
	
	/// <summary>
	/// Contains current selected state
	/// </summary>
	public eGameStates _currentGameStatus;
	public enum eGametype
	{
		CHAllENGE, CAREER
	}
	public eGametype _currentGameType;
	
	/// <summary>
	/// This order differs from GameStatus.elevelCheck, so compare by name, not by int.
	/// </summary>
	public enum elevelCheck
	{ LEVEL_NOT_COMPLETE ,LEVEL_COMPLETE}
	
	public elevelCheck _levelCheckStatus;
	
	public static GameStatusCarrer instances;
	
	public int _arrowLimit;
	
	public int _cuurentStage;
	
	public int _totalGenerateArrow;
	
	public int _noOffApple;
	
	ArrowGenerationClassic mSArrowGen;
	
	public enum eArrowStatus
	{IDILE, ACTIVE}
	
	public eArrowStatus _currentArrowStatus;
	// Use this for initialization
	void Start () {
	}
	
	public void baseInit()
	{
		instances = this;
		
		_levelCheckStatus = elevelCheck.LEVEL_NOT_COMPLETE;
		
		mSArrowGen = gameObject.GetComponent<ArrowGenerationClassic>();
		
		MyEVENTCllasic.instances.onCheckGameStatus += ChangeStates;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary> 
	/// This function is used for changing the current game state
	/// </summary>
	/// <param name="i">The index of the state</param>
	public void ChangeStates(int i)
	{
		switch(i)
		{
			case 1:{
				_currentGameStatus = eGameStates.ISGUI;
			}break;
			case 2:{
				_currentGameStatus = eGameStates.ACTIVE;
			}break;
			case 3:{
				_currentGameStatus = eGameStates.ISGAMEPAUSED;
			}break;
			case 4:{
				_currentGameStatus = eGameStates.ISGAMEOVER;
			}break;
		}
	}
	
	/// <summary>
	/// Acts only in challenge type. Apples left means spawn again, none left means complete and
	/// game over.
	/// </summary>
	public void loadArrow()
	{
		if(_currentGameType == eGametype.CHAllENGE)
		{
			if(_noOffApple > 0)
			{
				// Clearing the guard lets the generator spawn again.
				mSArrowGen._onlyOneGen = false;
				mSArrowGen.loadArrow();
			}
			if(_noOffApple <= 0)
			{
				_levelCheckStatus = elevelCheck.LEVEL_COMPLETE;
				MyEVENTCllasic.instances.onCheckGameStatus(4);
			}
		}
	}
	
	/// <summary>
	/// Apples are counted only in challenge type.
	/// </summary>
	public void hitApple()
	{
		if(_currentGameType == eGametype.CHAllENGE)
		{
			_noOffApple = _noOffApple -1;
		}
	}
	
}
