/*
 * Stretches a bar between two points. While ShowProgressBar is set, LateUpdate turns the value
 * written through _barStatus into an x position for _emptygameObject, then centres _myObject
 * between _intialPoint and that object and scales its x to the gap between them. Reset is hooked
 * to MyEvent's onCallBack; it hides the bar and collapses it onto _intialPoint. MyEvent.instances
 * must already be set by baseInit before Start runs.
 */
using UnityEngine;

public class PowerBar : MonoBehaviour
{
	public Transform _emptygameObject;
	public Transform _intialPoint;
	public Transform _myObject;

	private float mfdistances;
	public Transform _endPostion;
	float mFcurrentBarValue;
	float mFstartPostion;
	bool mbShowProgressBar;
	public float mFcurrentBarStatus =0.052f;

	float x1;



	void Start ()
	{

		_myObject = transform;
	
		// Subscribing here means every onCallBack call returns the bar to its empty state.
		MyEvent.instances.onCallBack += Reset;
		mFcurrentBarValue = -0.4700546f;
	}


	private void LateUpdate ()
	{
		if (mbShowProgressBar) {
			
			mFcurrentBarStatus = (_endPostion.localPosition.x - _intialPoint.localPosition.x) / -0.6632184f;
			mFcurrentBarStatus = mFcurrentBarStatus * (mFcurrentBarValue - -0.4700546f) + _intialPoint.position.x;
			

			
			x1 =  14.469029f*mFcurrentBarStatus-1.75f;


			
			_emptygameObject.position = new Vector3 (mFcurrentBarStatus, _emptygameObject.position.y, _emptygameObject.position.z);

			// fail safe il...extreem before lock

			if (mFcurrentBarStatus > 0.4381773f ) {
				mFcurrentBarStatus =0.42f;
				
			}
			
			if (mFcurrentBarStatus <0.0f) {
				mFcurrentBarStatus = 0.01f;
			}


			if (_emptygameObject.localPosition.x > 0.43645f) {
				_emptygameObject.localPosition = new Vector3 (0.42f, _emptygameObject.localPosition.y, _emptygameObject.localPosition.z);
			}



			// Adding the two positions and halving gives their midpoint; for example, ends at x=0
			// and x=0.4 put the centre at x=0.2.
			_myObject.position = _intialPoint.position + (_emptygameObject.position);
			_myObject.position = _myObject.position / 2;


			mfdistances = Vector3.Distance (_intialPoint.position, _emptygameObject.position);

			_myObject.localScale = new Vector3 (mfdistances, _myObject.localScale.y, _myObject.localScale.z);



			_distances = Vector3.Distance (_intialPoint.position, _emptygameObject.position);

		}
		


		
	}
	public float _distances;

	public Transform _movingObject;
    public bool ShowProgressBar
    {
        get { return mbShowProgressBar; }
        set { mbShowProgressBar = value; }
    }

    public float _barStatus
    {
        get { return mFcurrentBarValue; }
        set { mFcurrentBarValue = value; }
    }



	public void Reset ()
	{
		mbShowProgressBar = false;
		_emptygameObject.position = _intialPoint.position;
		
		_myObject.position = _intialPoint.position;
		// A zero x scale hides the bar until a later LateUpdate stretches it again.
		_myObject.localScale = new Vector3 (0, _myObject.localScale.y, _myObject.localScale.z);
		

		mFcurrentBarValue = -0.4700546f;
		
		mfdistances = 0;
		_distances = 0;
		
		mFcurrentBarStatus = 0;

		x1 = 0;

		_movingObject.position = new Vector3 (-1.75f, _movingObject.position.y, _movingObject.position.z);
	}
}
