/*
 * Holds a shared Destroy flag that DestroyObject polls each frame. Once the flag is set and more
 * than half a second has passed since a nonzero currenttime, it puts the camera back at its
 * starting pose and clears the flag.
 */
using UnityEngine;

public class Destroycall : MonoBehaviour 
{
    public static Destroycall instance;
    public bool Destroy;
    public float currenttime;
    public Vector3 campostion;
    public Quaternion camrotation;
    public Transform cam;
    public Transform prefab;
    public Vector3 pos;
    // Use this for initialization
    void Start () 
	{
        campostion = cam.position;
        camrotation = cam.rotation;
        instance = this;
        
    }
	
	// Update is called once per frame
	void Update () 
	{
        // A currenttime of zero means no timer is running, so reset is skipped.
        if (currenttime != 0)
        {
            if (Time.time - currenttime > 0.5f && Destroy == true)
            {
                reset();
            }
        }

	}
    public void reset()
    {


        currenttime = 0;
        cam.position = campostion;
        cam.rotation = camrotation;
        cam.rigidbody.isKinematic = true;
        cam.rigidbody.useGravity = true;
        Destroy = false; 
    }
}
