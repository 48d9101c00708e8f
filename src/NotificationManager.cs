using UnityEngine;

public class NotificationManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
}
