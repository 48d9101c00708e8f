using UnityEngine;

public class Camera_Move : MonoBehaviour {

	
	public Transform[] _stageBasedCameraPostion;

	public float[] _fieldOfView;
	public float _cameraMoveTimeLimit;
	
	Vector3 _targetpostion;
	
	int mStageIndex;
	float t;
	
	// Use this for initialization
	void Start () {
		mStageIndex = -1;
		t= 0.5f;
		_targetpostion = transform.position;
		
		// Places 10 stage points 0.4 apart along x from the camera's start, so point 3 sits at x +
		// 1.2. The array needs at least 10 entries.
		for(int i=0;i < 10; i++)
		{
			_stageBasedCameraPostion[i].position = _targetpostion;
			_targetpostion = new Vector3(_targetpostion.x +0.4f, _targetpostion.y, _targetpostion.z); 
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each click moves on one stage, up to the last. The index starts at -1, so the first click goes to stage 0.
		if(Input.GetMouseButtonDown(0))
		{
			mStageIndex = Mathf.Min(mStageIndex+1, _stageBasedCameraPostion.Length - 1);
			CamMove(mStageIndex);
			t = t/2;
		}
	}
	
	public void CamMove(int stage)
	{
		AppleRefferencePoint.moveApple(gameObject,transform.position, _stageBasedCameraPostion[stage].position, 0.5f,_EaseType.linear);

	}
}
