/*
 * Decides what happens when an arrow hits something, but only while its ArrowState is ACTIVE. On
 * "ENIV" or "Boundry" it stops the arrow, asks GameStatus for the next arrow and destroys itself.
 * An "Apple" hit triggers the ragdoll and counts once. A "Player" hit leaves a clone stuck in the
 * player and raises game over.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour {
	
	public	GameObject _arrowclone;
	
	ArrowState mSarrowState;
	
	void Start () {
	mSarrowState = gameObject.GetComponent<ArrowState>();
		
	// Each new arrow raises code 2 on start, which puts its subscribers into the active state.
	MyEvent.instances.onCheckGameStatus(2);
	}
	
	void Update () {
		
	}
	/// <summary>
	/// Ensures an arrow counts only one apple or player hit; once an apple is hit, the Player
	/// branch no longer runs.
	/// </summary>
	private bool _collissionOneTime;
	void OnCollisionEnter(Collision other)
	{
		if(mSarrowState._currentArrowState == ArrowState.ECurrArrowState.ACTIVE )
		{
			StopArrow(other.collider.gameObject);
		}
	}
	
	void StopArrow(GameObject hitedObject)
	{
		if(hitedObject.collider.transform.tag == "ENIV" || hitedObject.collider.transform.tag == "Boundry")
		{
			mSarrowState._currentArrowState = ArrowState.ECurrArrowState.IDLE;
			if(hitedObject.collider.transform.tag == "Boundry")
			{
				transform.renderer.enabled = false;
			}
			// Only environment hits leave a stuck clone behind; a boundary hit just hides the
			// arrow.
			if(hitedObject.collider.transform.tag == "ENIV")
				Instantiate(_arrowclone,transform.position,transform.rotation);
			// GameStatus either spawns the next arrow, if apples remain, or evaluates level
			// completion.
			GameStatus.instances.loadArrow();
			// The handler is removed before the destroy, so the event no longer calls this arrow's
			// state.
			MyEvent.instances.onCheckGameStatus -= gameObject.GetComponent<ArrowState>().ChangeStates;
			
			DestroyObject(gameObject);
			mSarrowState._currentArrowState = ArrowState.ECurrArrowState.ACTIVE;
		}
		if(hitedObject.collider.transform.tag == "Apple" && !_collissionOneTime)
		{
			_collissionOneTime = true;
			RagDollAnimation.instance.ApplyAnimation(hitedObject.transform.collider.name,hitedObject.collider.transform.position , transform.forward,
			hitedObject.collider.transform);
			GameStatus.instances.hitApple();
		}
		if(hitedObject.collider.transform.tag == "Player" && !_collissionOneTime)
		{
			GameObject DropArrow =  Instantiate(_arrowclone,transform.position,transform.rotation) as GameObject;
			// Parenting the clone makes it move with the part of the player it hit.
			DropArrow.transform.parent = hitedObject.collider.transform;
			
			MyEvent.instances.onCheckGameStatus -= gameObject.GetComponent<ArrowState>().ChangeStates;
			DestroyObject(gameObject);
			gameObject.collider.enabled = false;
			RagDollAnimation.instance.ApplyAnimation(hitedObject.transform.collider.name,
			hitedObject.collider.transform.position , transform.forward,
			hitedObject.collider.transform);
			mSarrowState._currentArrowState = ArrowState.ECurrArrowState.IDLE;
			MyEvent.instances.onCheckGameStatus(4);
		}
	}
}
