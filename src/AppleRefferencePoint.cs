/*
 * Keeps a set of apple reference transforms and offers a static helper that moves any object
 * between two points with a chosen easing.
 */
using UnityEngine;

public class AppleRefferencePoint : MonoBehaviour 
{
	
	public Transform[] _appleRefferencePoint;
	
	public static void moveApple(GameObject obj, Vector3 startPostion, Vector3 endPostion, float time , _EaseType easeType = _EaseType.linear)
	{
		Animations.Move(obj,startPostion,endPostion,time,0,easeType,0, false, false);
	}
	
	private void Start () 
	{
		
	}
	
	private void Update () {
	
	}
}
