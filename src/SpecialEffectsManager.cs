using UnityEngine;

/// <summary>
/// Plays hit feedback. On a character hit, it makes the ragdoll physical, pushes the struck part,
/// spawns blood, and then tints the shared ragdoll material toward the hit colour frame by frame.
/// On an apple hit, it spawns particles, hides the apple and shows one random encouragement popup
/// at a time. It also spawns confetti at each celebration point.
/// </summary>
public class SpecialEffectsManager : MonoBehaviour 
{
	public Rigidbody[] _charachterBodyParts;
	public Color _ragdollNormalColor = new Color(0.5f,0.5f,0.5f,0.5f);
	public Color _ragdollHitColor = new Color(1.0f,0.5f,0.5f,0.5f);
	public GameObject _bloodParticles;
	public GameObject _appleHitParticles;
	public GameObject[] _encouragePopups;
	public Transform _mainCamera;
	public float _ColorChangeSpeed = 1.0f;
	public Material _RagDollMaterial;
	
	
	private bool mbIsCharachterHit;
	public Transform[] _CelebrationPosition;
	public GameObject _CelebrationParticles;
	
	private GameObject mLoadedEncouragePopup;
	
	void Start ()
	{
		_RagDollMaterial.color = _ragdollNormalColor;
	}
	
	void Update()
	{
		if(mbIsCharachterHit)
		{
			// Color converts to a Vector4, so the step is a 4D distance. With the defaults only
			// red differs, by 0.5, so at speed 1 the tint completes in about half a second.
			_RagDollMaterial.color = Vector4.MoveTowards(_RagDollMaterial.color,_ragdollHitColor, _ColorChangeSpeed * Time.deltaTime);
		}
	}

	public void ShowRagDollEffects(RaycastHit mHit)
	{
		//Ragdoll On
		foreach(Rigidbody mBody in _charachterBodyParts)
		{
			mBody.isKinematic = false;
		}
		
		// With int arguments Random.Range excludes the maximum, so the push speed is a whole
		// number from 10 to 14.
		float mfPushSpeed = Random.Range(10,15);
		// Requires the struck collider to carry a Rigidbody.
		mHit.collider.rigidbody.velocity = Vector3.forward * mfPushSpeed;
		
		//particles
		GameObject myParticles = (GameObject)Instantiate(_bloodParticles,mHit.point,_bloodParticles.transform.rotation);
		// Parenting keeps the blood attached to the body part as the ragdoll falls.
		myParticles.transform.parent = mHit.collider.transform;
		
		//Change Ragdoll Material
		mbIsCharachterHit = true;
		
		if(mHit.collider.gameObject.name == "Bip002 Head")
		{
		}
	}
	
	public void ShowAppleHitEffects(GameObject mHittedApple)
	{
		Instantiate(_appleHitParticles,mHittedApple.transform.position,_appleHitParticles.transform.rotation);
		mHittedApple.SetActive(false);
		
		// A Unity reference compares equal to null once its object is destroyed, so a new popup
		// appears only after the previous one is gone.
		if(mLoadedEncouragePopup == null)
		{
			int miTempLoad = Random.Range(0,_encouragePopups.Length);
			// The popup is placed 16 units ahead of the camera, and 1 unit lower in scene index 1.
			Vector3 m_PopUpPos = _mainCamera.position + _mainCamera.forward * 16.0f;
			if(Application.loadedLevel == 1)
			{
				m_PopUpPos = new Vector3(m_PopUpPos.x,m_PopUpPos.y-1.0f,m_PopUpPos.z);
			}	
			mLoadedEncouragePopup = (GameObject)Instantiate(_encouragePopups[miTempLoad],m_PopUpPos,Quaternion.identity);
		}
	}
	
	public void ShowCelebrationEffects()
	{
		//Show Confetti
		foreach(Transform go in _CelebrationPosition)
		{
			Instantiate(_CelebrationParticles, go.position, Quaternion.identity);
		}
	}
	
	public void ShowEnviromentHitEffects()
	{
	}
}
