using UnityEngine;

public class TempAcheivementBanner : MonoBehaviour {

	private float mStartTime;
	public float _displayTime = 1.0f;

	// Use this for initialization
	void Start () {
		mStartTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Time.time follows the time scale, so a zero time scale holds the banner on screen.
		if(Time.time - mStartTime >= _displayTime)
		{
			Destroy(this.gameObject);
		}
	}
}
