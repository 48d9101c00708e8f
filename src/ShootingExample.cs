/*
 * Fires projectiles while a fire input is held. The input is either the on-screen button state
 * that getMUIEvents stores in PlayerPrefs or the desktop Fire1 button. A press starts a repeating
 * shot coroutine and a release stops it. In calculationDamage mode the gun and ammo are hidden and
 * no projectile is spawned.
 */
using UnityEngine;
using System.Collections;

public class ShootingExample : MonoBehaviour {

	public GameObject projectile;
	public Transform spawnPoint;
	public Transform gun;
	public Transform ammo;
	public bool calculationDamage;
	private float shootAnimationLength;
	
	public bool useMUI = true;
	private bool MUIgetFIREButton;
	
	void Awake () {
		shootAnimationLength = animation["shoot"].length;
	}
	
	void Update () {
		// This is the previous frame's value, so a held button does not restart the loop every
		// frame.
		bool wasFiring = MUIgetFIREButton;
		if ( useMUI == true ) {
			MUIgetFIREButton = PlayerPrefs.GetFloat("isOVER_shoot_button") == 1;
		}
		else {
			MUIgetFIREButton = Input.GetButton("Fire1");
		}	
	
		if (calculationDamage) {
			gun.gameObject.active = false;
			ammo.gameObject.active = false;
			if (MUIgetFIREButton) {
				StartCoroutine(Hit());
			}
		}
		else {
			gun.gameObject.active = true;
			ammo.gameObject.active = true;
			if ( MUIgetFIREButton && !wasFiring ) {
				// Started by name so StopCoroutine by name can end it, once per press.
				StartCoroutine("AutomaticShoot");
			}
			if ( !MUIgetFIREButton ) {
				StopCoroutine("AutomaticShoot");
			}
		}
	}
	
	IEnumerator Shoot () {
		yield return new WaitForSeconds (0.4f);
		GameObject proj = (GameObject)Instantiate (projectile, spawnPoint.position, spawnPoint.rotation);
		proj.rigidbody.AddRelativeForce(Vector3.forward * 1000);
	}
	
	IEnumerator AutomaticShoot () {
		while(true){
			yield return new WaitForSeconds (0.4f);
			GameObject proj = (GameObject)Instantiate (projectile, spawnPoint.position, spawnPoint.rotation);
			proj.rigidbody.AddRelativeForce(Vector3.forward * 1000);
			// Together with the 0.4 s lead-in, each cycle lasts one shoot animation; e.g. a 1.0 s
			// clip fires at 0.4, 1.4 and 2.4 s.
			yield return new WaitForSeconds (shootAnimationLength - 0.4f);
		}
	}
	
	IEnumerator Hit () {
		yield return new WaitForSeconds (0.2f);
	}
}
