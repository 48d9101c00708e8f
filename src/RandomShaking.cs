using UnityEngine;

public class Random_Shaking : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// Serializable so Unity can save and show these fields inside another component.
/// </summary>
[System.Serializable]
public class ShaderProperties {

	public bool markAsNormal;
	public string propertyName;
	public ShaderProperties (bool normal, string name) {
		markAsNormal = normal;
		propertyName = name;
	}
}
