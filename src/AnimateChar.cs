using UnityEngine;

public class AnimateChar : MonoBehaviour {


    public Transform rightUpperArm;
    public Transform rightLowerArm;
    public Transform spine;
    public Transform lookObject;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Spine is turned to face lookObject every frame, overriding its animated rotation.
        spine.forward = (lookObject.position - spine.position).normalized;
	}


}
