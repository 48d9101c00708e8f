/*
 * Breaks an apple into flying pieces: it turns to a random yaw, flings every assigned piece
 * outward with a spin, and destroys itself after four seconds.
 */
using UnityEngine;

public class AppleParticlesManager : MonoBehaviour {

	public Rigidbody[] _applePieces;

	private Transform mMyTransform;
	private float mActiveTime;

	// Use this for initialization
	void Start () {
	
		mMyTransform = transform;
		float RandomRot = Random.Range(0,180);
		mMyTransform.Rotate(0,RandomRot,0); 

		Vector3 Force;

		foreach(Rigidbody pieces in _applePieces)
		{
			// A piece sitting exactly at the centre normalizes to a zero vector and gets no push.
			Force = (pieces.transform.position - mMyTransform.position).normalized;
			pieces.velocity = Force * 8.0f;
			pieces.angularVelocity = pieces.transform.right * 20.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		mActiveTime += Time.deltaTime;

		if(mActiveTime >=4.0f)
		{
			Destroy(gameObject);
		}
	}
}
