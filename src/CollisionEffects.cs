/*
 * Gives its object a two-second lifetime, cut to 0.2 seconds after any collision, which also stops
 * its rigidbody.
 */
using UnityEngine;
using System.Collections;

public class CollisionEffects : MonoBehaviour {
	public GameObject body;
	private Component emitter;

	
	void Awake (){
		Destroy (gameObject, 2);
	}
	
	void OnCollisionEnter (Collision collisionInfo){
		StartCoroutine(End());
	}
	
	IEnumerator End (){
		gameObject.rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds (0.2f);
		Destroy (gameObject);
	}
	
}
