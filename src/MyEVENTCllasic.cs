using UnityEngine;

// This script manges the events related to game over and win callbacks from some other scripts.
public class MyEVENTCllasic : MonoBehaviour
{
	public delegate void checkCl (int i);

	public delegate void resetCl ();
	// delegate functions created in some other script
	public checkCl onCheckGameStatus;
	public resetCl onCallBack;
	public static MyEVENTCllasic instances;
    

	private void Awake ()
	{
	
	}

	void Update ()
	{
	
	}

	/// <summary>
	/// Call this before any script reads instances, because Awake does not set it.
	/// </summary>
	public void baseInit()
	{
		instances = this;  // to refer to this value globally
	}
}
