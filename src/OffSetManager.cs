using UnityEngine;

public class OffSetManager : MonoBehaviour {

	public float 	_fSpeedX; // To change the sopeed of offset
	public float 	_fSpeedY; // To change the sopeed of offset
	
	private float 	mfXoffset;
	private float 	mfYoffset;
	
	
	public Material _mMyMaterial;
	// Use this for initialization
	void Start () {
		InitOffSet();
	}
	
	// Update is called once per frame
	void Update () {
		// Speeds are added once per frame without deltaTime, so the scroll rate follows the frame
		// rate.
		mfXoffset += _fSpeedX;
		mfYoffset += _fSpeedY;

		_mMyMaterial.mainTextureOffset = new Vector2(mfXoffset , mfYoffset);
		
	}

	public void InitOffSet()
	{
		// Also called from the level-end screen to put the clouds back at zero offset.
		_mMyMaterial.mainTextureOffset = new Vector2(0 , 0);
		mfXoffset = mfYoffset = 0f;
	}
}
