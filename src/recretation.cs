using UnityEngine;
public class recretation : MonoBehaviour
{
    public Transform[] gameplayObject;
    public static recretation instance;
    public int size;
    
    // Use this for initialization
    void Start()
    {
        // instance stays null until this object's Start runs.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Destroy()
    {
        // size sets how many entries are used and must not exceed gameplayObject's length.
        for (int i = 0;i< size; i++)
        {
            Destroy(gameplayObject[i].gameObject);
        }
    }
}
