/*
 * Spawns the player's arrows one at a time at _point and counts each one against the limit held in
 * the GameStatus component on the same object. When no arrow can be spawned, it marks the level
 * not complete and raises status code 4 through MyEvent. baseInit must run first, because
 * loadArrow reads the GameStatus reference it fetches. GameStatus.loadArrow clears _onlyOneGen and
 * _arrowObject before asking for the next arrow.
 */
using UnityEngine;

public class ArrowGeneration : MonoBehaviour {
	
	public GameObject arrow;
	public Transform _point;
	public Vector3 _genPoint;
	
	GameStatus mSgameStatus;
	
	bool onlyOne;
	public bool _onlyOneGen
	{
		get{ return onlyOne;}
		set{ onlyOne = value;}
	}
	
	public GameObject _arrowObject;
	
	public Transform _characterMoment;
	// Use this for initialization
	void Start () {
	
	}
	
	public void loadArrow()
	{
		
		// All three must hold: no arrow is held, fewer arrows spawned than the limit, and the
		// latch is clear. With a limit of 3 and 3 arrows spawned, the else branch runs.
		if(_arrowObject == null && mSgameStatus._totalGenerateArrow < mSgameStatus._arrowLimit && onlyOne == false)
		{
			_characterMoment.eulerAngles = new Vector3(0,0,270);
			
			_arrowObject = Instantiate(arrow, _point.transform.position, _point.transform.rotation) as GameObject;
			mSgameStatus._totalGenerateArrow += 1;
			// The latch blocks further spawns until GameStatus clears _onlyOneGen.
			onlyOne = true;
		}
		else
		{
			mSgameStatus._levelCheckStatus = GameStatus.elevelCheck.LEVEL_NOT_COMPLETE;
			MyEvent.instances.onCheckGameStatus(4);
		}
	}
	
	public void baseInit()
	{
		mSgameStatus = gameObject.GetComponent<GameStatus>();
		loadArrow();
	}
	
}
