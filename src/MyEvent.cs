using UnityEngine;

// This script manges the events related to game over and win callbacks from some other scripts.
public class MyEvent : MonoBehaviour
{
    public delegate void check(int i);

    public delegate void reset();
    // delegate functions created in some other script
    public check onCheckGameStatus;
    public reset onCallBack;
    public static MyEvent instances;


    private void Awake()
    {

    }
	
    void Update()
    {

    }

    /// <summary>
    /// Must run before PowerBar.Start, which subscribes to instances.onCallBack and needs it set.
    /// </summary>
    public void baseInit()
    {
        instances = this;  // to refer to this value globally
    }
}
