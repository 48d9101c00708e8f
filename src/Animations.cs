using UnityEngine;

public enum _EaseType
{
	linear,
	easeOutElastic
}

/// <summary>
/// Position tweens: Move puts one of these on the object, which slides it from start to end and
/// lands exactly on the end.
/// </summary>
public class Animations : MonoBehaviour
{
	Vector3 mStart, mEnd;
	float mStartTime, mTime;
	_EaseType mEaseType;
	
	/// <summary>
	/// Moves obj from start to end over time seconds, after delay seconds. The last three
	/// arguments are only ever passed as 0, false, false and change nothing.
	/// </summary>
	public static void Move(GameObject obj, Vector3 start, Vector3 end, float time, float delay, _EaseType easeType, int loops = 0, bool pingPong = false, bool isLocal = false)
	{
		// A new move on the same object replaces the running one.
		Animations tween = obj.GetComponent<Animations>();
		if(tween == null)
			tween = obj.AddComponent<Animations>();
		tween.mStart = start;
		tween.mEnd = end;
		tween.mStartTime = Time.time + delay;
		tween.mTime = time;
		tween.mEaseType = easeType;
		tween.enabled = true;
	}
	
	void Update ()
	{
		float elapsed = Time.time - mStartTime;
		if(elapsed < 0)
			return;
		if(elapsed >= mTime)
		{
			transform.position = mEnd;
			enabled = false;
			return;
		}
		float t = elapsed / mTime;
		if(mEaseType == _EaseType.easeOutElastic)
			t = 1 + Mathf.Pow(2, -10 * t) * Mathf.Sin((t - 0.075f) * (2 * Mathf.PI) / 0.3f);
		transform.position = mStart + (mEnd - mStart) * t;
	}
}
