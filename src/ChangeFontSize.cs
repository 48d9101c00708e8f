using UnityEngine;

/// <summary>
/// Holds a challenge text reference and does nothing at start.
/// </summary>
public class ChangeFontSize : MonoBehaviour {

	//Instance GUI Object Reference To Set Challenge Text Size.
	public GUIText _challengeText;
	
	// Use this for initialization
	void Start () {
	}
}
