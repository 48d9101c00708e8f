using UnityEngine;

public class Fps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Platforms with vSync forced on may not honour this rate.
	Application.targetFrameRate = 60;
	}
}
