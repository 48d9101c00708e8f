using UnityEngine;

public class DestroyOnFail : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so the object goes on the first frame the level is failed.
		if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.LEVEL_FAILED)
		{
			Destroy(this.gameObject);
		}

	}
}
