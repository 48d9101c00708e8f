/*
 * Career-mode collision handling that also controls the FPSControls camera. The arrow stops when
 * it drops below y 2.04 or hits a "Boundry". Stopping freezes the arrow and camera bodies,
 * disables the trail, records hitTime and turns off smooth look. The height path waits 0.5 s, then
 * leaves a clone, loads the next arrow and destroys itself. The boundary path does this at once
 * but hides _arrow instead of leaving a clone. Apple hits count once; Player hits embed the arrow
 * and raise game over.
 */
using UnityEngine;
using System.Collections;

public class CollisionManagerCla : MonoBehaviour {
	
	public	GameObject _arrowclone;
	
	ArrowStateCla mSarrowState;

	void Start () {
		mSarrowState = gameObject.GetComponent<ArrowStateCla>();
		
		MyEVENTCllasic.instances.onCheckGameStatus(2);
		
		mSFPSControll = gameObject.GetComponent<FPSControls>();
	}
	
	void Update () {
	// The checkpostion latch makes this run once. Every collision branch sets it as well, so an
	// arrow already stopped by a hit never also takes the height path.
	if(transform.position.y < 2.04f && checkpostion == false)
		{
		mSFPSControll.hitTime = Time.time;
		mSFPSControll.trail.enabled = false;
		mSFPSControll.arrow.rigidbody.isKinematic = true;
		mSFPSControll.cam.rigidbody.isKinematic = true;
		mSFPSControll.smoothLookAt.smooth = false;
		checkpostion = true;
			// The 0.5 s delay lets the frozen view stay for a moment before the next arrow is
			// created.
			StartCoroutine(createArrowDelay());
		}
	}
	
	public GameObject _arrow;
	private bool _collissionOneTime;
	FPSControls mSFPSControll;
	public Transform _Trail;
	void OnCollisionEnter(Collision other)
	{
		if(mSarrowState._currentArrowState == ArrowStateCla.eCurrArrowState.ACTIVE )
		{
			StopArrow(other.collider.gameObject);
			
			
		}
	}
	Vector3 saveVelocity;
	/// <summary>
	/// True once this arrow has been stopped or has hit something.
	/// </summary>
	bool checkpostion;
	void createArrow()
	{
		Instantiate(_arrowclone,transform.position,transform.rotation);
		
		GameStatusCarrer.instances.loadArrow();
		
		// The handler is removed before the destroy, so later status events do not reach this
		// arrow's state.
		MyEVENTCllasic.instances.onCheckGameStatus -= gameObject.GetComponent<ArrowStateCla>().ChangeStates;
		
		mSarrowState._currentArrowState = ArrowStateCla.eCurrArrowState.ACTIVE;
		DestroyObject(gameObject);
	}
	void StopArrow(GameObject hitedObject)
	{
		
		if(hitedObject.collider.transform.tag == "Boundry")
		{
			// Set first, so Update's height check cannot start the delayed reload as well.
			checkpostion = true;
			
			mSarrowState._currentArrowState = ArrowStateCla.eCurrArrowState.IDLE;
			
			mSFPSControll.hitTime = Time.time;
			mSFPSControll.trail.enabled = false;
			mSFPSControll.arrow.rigidbody.isKinematic = true;
			mSFPSControll.cam.rigidbody.isKinematic = true;
			mSFPSControll.smoothLookAt.smooth = false;
			
			if(hitedObject.collider.transform.tag == "Boundry")
			{
				_arrow.transform.renderer.enabled = false;
			}
			GameStatusCarrer.instances.loadArrow();
			MyEVENTCllasic.instances.onCheckGameStatus -= gameObject.GetComponent<ArrowStateCla>().ChangeStates;
			
			DestroyObject(gameObject);
			mSarrowState._currentArrowState = ArrowStateCla.eCurrArrowState.ACTIVE;
		}
		// An apple hit freezes the camera but leaves the arrow state ACTIVE, so later collisions
		// are still handled; _collissionOneTime limits the count to one.
		if(hitedObject.collider.transform.tag == "Apple" && !_collissionOneTime)
		{
			checkpostion = true;
			mSFPSControll.smoothLookAt.smooth = false;
			mSFPSControll.cam.rigidbody.isKinematic = true;
			RagDollAnimation.instance.ApplyAnimation(hitedObject.transform.collider.name,
			                                         hitedObject.collider.transform.position , transform.forward, hitedObject.collider.transform);

			GameStatusCarrer.instances.hitApple();
			
			_collissionOneTime = true;
		}
		// Unlike the apple branch, this one is not guarded by _collissionOneTime.
		if(hitedObject.collider.transform.tag == "Player" )
		{
			checkpostion = true;
			mSFPSControll.hitTime = Time.time;
			mSFPSControll.trail.enabled = false;
			mSFPSControll.arrow.rigidbody.isKinematic = true;
			mSFPSControll.cam.rigidbody.isKinematic = true;
			mSFPSControll.smoothLookAt.smooth = false;
			
			MyEVENTCllasic.instances.onCheckGameStatus -= gameObject.GetComponent<ArrowStateCla>().ChangeStates;
			// The FPSControls arrow is attached to the hit player transform so it stays embedded.
			mSFPSControll.arrow.transform.parent = hitedObject.collider.transform;
			gameObject.collider.enabled = false;
			RagDollAnimation.instance.ApplyAnimation(hitedObject.transform.collider.name,
			                                         hitedObject.collider.transform.position , transform.forward,
			                                         hitedObject.collider.transform);
			mSarrowState._currentArrowState = ArrowStateCla.eCurrArrowState.IDLE;
			// Code 4 switches every career-mode subscriber to game over.
			MyEVENTCllasic.instances.onCheckGameStatus(4);
		}
	}
	
	IEnumerator createArrowDelay()
	{
		yield return new WaitForSeconds(0.5f);
		
		createArrow();
	}
}
