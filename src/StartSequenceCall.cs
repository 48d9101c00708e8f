/*
 * Initializes the career scene in a fixed order from components on the same GameObject.
 * MyEVENTCllasic comes first, because later initializers subscribe through
 * MyEVENTCllasic.instances. ArrowGenerationClassic.baseInit already runs GameStatusCarrer.baseInit
 * before it loads the first arrow.
 */
using UnityEngine;

public class StartSequenceCall : MonoBehaviour {
	MyEVENTCllasic mSMyeventCall;
	
	LevelCreationCllasic mSlevelCreation;
	
	ArrowGenerationClassic mSArrowgenClassic;
	
	GameStatusCarrer mSGameStatusCarrer;
	
	// Use this for initialization
	void Start () {
		mSMyeventCall = gameObject.GetComponent<MyEVENTCllasic>();
		mSlevelCreation = gameObject.GetComponent<LevelCreationCllasic>();
		mSArrowgenClassic = gameObject.GetComponent<ArrowGenerationClassic>();
		mSGameStatusCarrer = gameObject.GetComponent<GameStatusCarrer>();
		
		mSMyeventCall.baseInit();
		mSlevelCreation.baseInit();
		mSArrowgenClassic.baseInit();
		mSGameStatusCarrer.baseInit();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
