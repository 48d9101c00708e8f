using UnityEngine;

public class EyesBlink : MonoBehaviour {

	public float  _speed;
	public float  _closeAngle;
	public float  _openAngle;

	private float mfDirection = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float _Current = this.transform.localEulerAngles.z;
		// Moves toward _closeAngle by at most _speed degrees per second.
		_Current = Mathf.MoveTowards(_Current , _closeAngle , _speed * Time.deltaTime);
		this.transform.localEulerAngles = new Vector3(this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, _Current);
	}
}
