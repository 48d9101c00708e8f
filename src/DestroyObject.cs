using UnityEngine;

public class DestroyObject : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Destroycall.instance must already be assigned; its flag is checked every frame.
		if(Destroycall.instance.Destroy == true)
        {
            Destroy();
        }
	}

    void Destroy()
    {
        Destroy(this.gameObject);
    }
}
