/*
 * Career-mode arrow loader: instead of instantiating a prefab, it calls recreate on the
 * DestroyArrowparrent singleton and counts the arrow in GameStatusCarrer. Past the limit, or while
 * the latch is set, it marks the level not complete and raises code 4. baseInit fetches
 * GameStatusCarrer, runs its baseInit, then loads the first arrow.
 */
using UnityEngine;

public class ArrowGenerationClassic : MonoBehaviour {
	
	GameStatusCarrer mSgameStatus;
	
	bool onlyOne;
	public bool _onlyOneGen
	{
		get{ return onlyOne;}
		set{ onlyOne = value;}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void loadArrow()
	{
		print("mSgameStatus._totalGenerateArrow11"+mSgameStatus._arrowLimit);
		// With limit 5 and 5 arrows already generated, this fails and the level is flagged not
		// complete.
		if(mSgameStatus._totalGenerateArrow < mSgameStatus._arrowLimit && onlyOne == false)
		{
				DestroyArrowparrent.instance.recreate();
			mSgameStatus._totalGenerateArrow += 1;
			onlyOne = true;
		}
		else
		{
			mSgameStatus._levelCheckStatus = GameStatusCarrer.elevelCheck.LEVEL_NOT_COMPLETE;
			// Code 4 switches subscribers such as ArrowStateCla and GameStatusCarrer to game over.
			MyEVENTCllasic.instances.onCheckGameStatus.Invoke(4);
		}
	}
	
	public void baseInit()
	{
		mSgameStatus = gameObject.GetComponent<GameStatusCarrer>();
		mSgameStatus.baseInit();
		loadArrow();
	}
	
}
