/*
 * Turns this object toward a target in each LateUpdate, either slerping part of the way or
 * snapping at once; reset finds the target again by name.
 */
using UnityEngine;

public class SmoothLookAtCS : MonoBehaviour
{

    public GameObject target;
    public float damping = 6.0f;
    public bool smooth = true;
    
    void LateUpdate()
    {
        if (target)
        {
            // With damping 6 at 60 fps, each frame covers one tenth of the remaining angle.
            if (smooth)
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), Time.deltaTime * damping);
            else
                transform.LookAt(target.transform);
        }

    }


    public void reset()
    {
        if (rigidbody)
            rigidbody.freezeRotation = true;
        target = GameObject.Find("ArrowParrent(Clone)");
        
    }
}
