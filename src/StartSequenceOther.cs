/*
 * Initializes the standard scene in a fixed order. MyEvent comes first, because
 * GameStatus.baseInit subscribes through MyEvent.instances. GameStatus is initialized before
 * ArrowGeneration, so GameStatus.instances is set before the first arrow exists. LevelManager is
 * found on the _levelManager transform.
 */
using UnityEngine;

public class StartSequenceOther : MonoBehaviour {

	
	LevelManager mSLevelManager;
	
	public Transform _levelManager;
	
	GameStatus mSGameStatus;
	
	ArrowGeneration mSArrowGeneration;
	
	MyEvent mSMyEvent;
	// Use this for initialization
	void Start () {
		mSMyEvent = gameObject.GetComponent<MyEvent>();
		mSArrowGeneration = gameObject.GetComponent<ArrowGeneration>();
		mSGameStatus = gameObject.GetComponent<GameStatus>();
		mSLevelManager = _levelManager.GetComponent<LevelManager>();
		
		mSMyEvent.baseInit();
		mSLevelManager.baseInit();
		mSGameStatus.baseInit();
		mSArrowGeneration.baseInit();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
