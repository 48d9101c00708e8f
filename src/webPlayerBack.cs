using UnityEngine;

public class webPlayerBack : MonoBehaviour {
	public GUISkin _guiSkin;
	
	public bool showBackButton = true;
	
	// Use this for initialization
	void Start () {
		// Removing the object also removes the Main Menu button.
		if ( !showBackButton ) {
			Destroy ( gameObject );
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI () { 
		GUI.skin = _guiSkin;
	    GUILayout.BeginArea(new Rect(10f, 10f, 100f, 200f));
		if ( GUILayout.Button("Main Menu") )
	    	Application.LoadLevel(0);// fpsTutorial demoScene
		// Scene 5 is DemoScene_03, which is touch-only.
		if ( Application.loadedLevel == 5) {
			GUILayout.Label ( "This demo only works properly on mobile" );
		}
		
		
	    GUILayout.EndArea();
	}
}
