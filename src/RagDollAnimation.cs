using UnityEngine;

/// <summary>
/// Lets a body struck by an arrow fall: its rigidbody is released and pushed along the arrow.
/// </summary>
public class RagDollAnimation : MonoBehaviour
{
	public static RagDollAnimation instance;
	
	// Speed given to the struck body along the arrow's direction.
	float mPushSpeed = 5f;
	
	void Awake ()
	{
		instance = this;
	}
	
	public void ApplyAnimation(string name, Vector3 point, Vector3 direction, Transform struck)
	{
		Rigidbody body = struck.rigidbody;
		if(body == null)
			return;
		body.isKinematic = false;
		body.useGravity = true;
		body.velocity = direction.normalized * mPushSpeed;
	}
}
