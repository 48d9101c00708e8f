/*
 * Drives one arrow from release to impact. A ReleaseArrow overload sets the rigidbody velocity and
 * the MOVING state, and then Update turns the arrow along its motion and raycasts along -up for
 * the distance to _raycastPoint. The tag of the hit collider picks the outcome: environment
 * freezes and fades the arrow, a character embeds the arrow and throws the struck body, and an
 * apple only sets appleHit while flight goes on. Each outcome is reported to ChallengeManager when
 * one exists and to SpecialEffectsManager. Pause and resume events freeze and restore the flight.
 */
using UnityEngine;

public class ArrowHandler : MonoBehaviour {

	private enum eArrowStates
	{
		IDLE,
		MOVING,
		APPLE_HIT,
		CHARACHTER_HIT,
		ENVIROMENTHIT,
		STOPINAIR
	}
	
	private eArrowStates meArrowCurrentState;
	public Transform _raycastPoint;
	private float mfRaycastDistance;
	private Transform mtTransform;
	private Vector3 mvArrowPreviousPosition;
	private RaycastHit mHit;
	private Material mMaterial;

	public string[] _targetTagsToCheck;
	public string[] _charachetrTagsToCheck;
	public string[] _enviromentTagsToCheck;
	private SpecialEffectsManager _specialEffectsManager;

	private ChallengeManager _challengeManager;

	public float _maximumSpeed = 20.0f;
	public float _minimumSpeed = 10.0f;

	private Vector3 mArrowVelocity;

	public AudioClip _arrowMoveClip;
	public AudioClip _appleHitClip;
	public AudioClip _appleHitCommonClip;
	public AudioClip _charachterHitClip;
	public AudioClip _bloodSoundClip;

	public TrailRenderer _arrowTrail;

	private bool appleHit = false;

	// Use this for initialization
	void Start () {
		mMaterial = renderer.material;
		// Forces full alpha, because the environment-hit fade subtracts from alpha and destroys
		// the arrow below 0.1.
		mMaterial.color =  new Color(mMaterial.color.r, mMaterial.color.g, mMaterial.color.b, 1.0f);

		_specialEffectsManager = GameObject.Find("/GameManager/SpecialEffectsManager").GetComponent<SpecialEffectsManager>();

		_challengeManager = (ChallengeManager)FindObjectOfType (typeof(ChallengeManager));
		if(_challengeManager != null)
			_challengeManager.ResetIsHitOnApple();

		mtTransform = transform;

		EventManager.instance.OnGamePause += OnGamePause;
		EventManager.instance.OnGameResume += OnGameResume;
	}
	
	// Update is called once per frame
	void Update () {
		if(meArrowCurrentState == eArrowStates.MOVING)
		{
			// Skips the turn when the arrow has not moved, which would give a zero direction.
			if(mvArrowPreviousPosition != mtTransform.position)
			{
				Vector3 mDirection = mtTransform.position - mvArrowPreviousPosition;
				// -up is the arrow's forward axis for the release, the raycast and the embed
				// offset, so this keeps the tip leading along a curved path.
				mtTransform.up = -mDirection;

				mvArrowPreviousPosition = mtTransform.position;
			}

			// The ray length was fixed at release as the distance from the arrow to _raycastPoint.
			if (Physics.Raycast(mtTransform.position, -mtTransform.up, out mHit, mfRaycastDistance))
			{

				// Environment is tested first and ignores appleHit, so an arrow that has passed
				// through an apple can still stop on a wall. Character and apple hits count only
				// before any apple hit.
				if(IsHitOnEnviroment(mHit.collider.tag))
				{
					meArrowCurrentState = eArrowStates.ENVIROMENTHIT;
					mtTransform.parent = null;
					rigidbody.isKinematic = true;

					if(_challengeManager != null)
					{
						_challengeManager.OnEnviromentHit();
					}
					
					_specialEffectsManager.ShowEnviromentHitEffects();

					// Stopped once here, so a release during the fade is still followed.
					if(Application.loadedLevel == 2)
					{
						GameObject.Find ("/MainBody/MainCameraParent").GetComponent<CameraMovementManager> ().StopCamera();
					}
				}
				else if(IsHitOnCharachter(mHit.collider.tag) && appleHit == false)
				{
					AudioSource.PlayClipAtPoint(_charachterHitClip, Vector3.zero);
					AudioSource.PlayClipAtPoint(_bloodSoundClip, Vector3.zero);
					// Turning the collider off keeps the arrow from pushing against the body it
					// now rides on.
					collider.enabled = false;
					meArrowCurrentState = eArrowStates.CHARACHTER_HIT;
					// The arrow is parented to the struck part and pushed 0.20 units deeper, and
					// then that part's rigidbody turns dynamic and is thrown along the arrow's
					// heading at 5 units/s.
					mtTransform.parent = mHit.collider.transform;
					mtTransform.position = mtTransform.position + -mtTransform.up * 0.20f;
					rigidbody.isKinematic = true;
					mHit.rigidbody.isKinematic = false;
					mHit.collider.rigidbody.velocity = -mtTransform.up * 5.0f;

					if(_challengeManager != null)
					{
						_challengeManager.OnCharachterHit();
					}
					
					_specialEffectsManager.ShowRagDollEffects(mHit);

					_arrowTrail.enabled = false;

					// A head shot is recognised by the exact name of the struck collider.
					if(mHit.collider.name == "Bip002 Head")
					{
						AcheivmentManager.instance.OnHeadShot();
					}
				}
				else if(IsHitOnTarget(mHit.collider.tag) && appleHit == false)
				{
					// The state stays MOVING, so the arrow flies on past the apple.
					collider.enabled = false;

					if(_challengeManager != null)
					{
						_challengeManager.OnTargetHit();
					}
					
					appleHit = true;

					_specialEffectsManager.ShowAppleHitEffects(mHit.collider.gameObject);

					AudioSource.PlayClipAtPoint(_appleHitClip, Vector3.zero);
					AudioSource.PlayClipAtPoint(_appleHitCommonClip, Vector3.zero, 0.5f);
				}
			}
		}

		if(meArrowCurrentState == eArrowStates.ENVIROMENTHIT)
		{
			// Alpha falls by Time.deltaTime each frame, so from 1.0 it drops below 0.1 after about
			// 0.9 seconds.
			mMaterial.color =  new Color(mMaterial.color.r, mMaterial.color.g, mMaterial.color.b, mMaterial.color.a -Time.deltaTime);

			if(mMaterial.color.a < 0.1f)
			{
				// Unsubscribes before Destroy, so pause and resume events stop reaching this
				// arrow.
				EventManager.instance.OnGamePause -= OnGamePause;
				EventManager.instance.OnGameResume -= OnGameResume;
				Destroy(gameObject);
			}
		}

	}

	public void ReleaseArrow (float mfSpeed)
	{
		AudioSource.PlayClipAtPoint(_arrowMoveClip, Vector3.zero);
		// Caches the transform here as well, since a release can come before Start.
		mtTransform = transform;
		rigidbody.isKinematic = false;
		rigidbody.velocity = -mtTransform.up * mfSpeed;
		meArrowCurrentState = eArrowStates.MOVING;
		mvArrowPreviousPosition = mtTransform.position;
		mfRaycastDistance = Vector3.Distance(mtTransform.position, _raycastPoint.position);

		// Only this overload detaches the arrow from its parent.
		mtTransform.parent = null;

		if(_arrowTrail != null)
		{
			_arrowTrail.enabled = true;
		}

		// Turns the component back on so that Update runs.
		enabled = true;
	}

	public void ReleaseArrow (float mfSpeed, Vector3 mDirection)
	{
		AudioSource.PlayClipAtPoint(_arrowMoveClip, Vector3.zero);
		mtTransform = transform;
		rigidbody.isKinematic = false;
		rigidbody.velocity = mDirection * mfSpeed;
		meArrowCurrentState = eArrowStates.MOVING;
		mvArrowPreviousPosition = mtTransform.position;
		mfRaycastDistance = Vector3.Distance(mtTransform.position, _raycastPoint.position);

		if(_arrowTrail != null)
		{
			_arrowTrail.enabled = true;
		}

		enabled = true;
	}

	public float GetMaximumSpeed ()
	{
		return _maximumSpeed;
	}

	public float GetMinimumSpeed ()
	{
		return _minimumSpeed;
	}

	private bool IsHitOnTarget (string mHitObjectTag)
	{
		bool mbDidHit = false;

		for(int mCounter = 0; mCounter < _targetTagsToCheck.Length; mCounter ++)
		{
			if(mHitObjectTag == _targetTagsToCheck[mCounter])
			{
				mbDidHit = true;
				break;
			}
		}

		return mbDidHit;
	}

	private bool IsHitOnCharachter (string mHitObjectTag)
	{
		bool mbDidHit = false;
		
		for(int mCounter = 0; mCounter < _charachetrTagsToCheck.Length; mCounter ++)
		{
			if(mHitObjectTag == _charachetrTagsToCheck[mCounter])
			{
				mbDidHit = true;
				break;
			}
		}
		
		return mbDidHit;
	}

	private bool IsHitOnEnviroment (string mHitObjectTag)
	{
		bool mbDidHit = false;

		for(int mCounter = 0; mCounter < _enviromentTagsToCheck.Length; mCounter ++)
		{
			if(mHitObjectTag == _enviromentTagsToCheck[mCounter])
			{
				mbDidHit = true;
				break;
			}
		}

		return mbDidHit;
	}

	public void OnGamePause ()
	{
		// Only a flying arrow is frozen. STOPINAIR stops Update's steering and raycasts until
		// OnGameResume restores the saved velocity.
		if(meArrowCurrentState == eArrowStates.MOVING)
		{
			mArrowVelocity = rigidbody.velocity;
			rigidbody.isKinematic = true;
			meArrowCurrentState = eArrowStates.STOPINAIR;
		}

		Debug.Log ("Pause For Arrow");
	}

	public void OnGameResume ()
	{
		if(meArrowCurrentState == eArrowStates.STOPINAIR)
		{
			rigidbody.isKinematic = false;
			rigidbody.velocity = mArrowVelocity;
			meArrowCurrentState = eArrowStates.MOVING;
		}
	}

	public bool ArrowHitted ()
	{
		// Also true after an apple hit while the arrow is still flying. CheckApple_CharachterHit
		// leaves out the environment case.
		if(appleHit == true || meArrowCurrentState == eArrowStates.CHARACHTER_HIT || meArrowCurrentState == eArrowStates.ENVIROMENTHIT)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public bool CheckApple_CharachterHit ()
	{
		if(appleHit == true || meArrowCurrentState == eArrowStates.CHARACHTER_HIT )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
