/*
 * Draws a centered 300-pixel-wide column of buttons with the assigned skin. Each click loads a
 * scene by build index, 1 to 8 in button order, with the scene name noted beside each call.
 */
using UnityEngine;

public class webPlayerGUI : MonoBehaviour {
	public GUISkin _guiSkin;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI () { 
		GUI.skin = _guiSkin;
	    // Subtracting 150 from half the width centers the 300-wide area; e.g. on a 1024-wide
	    // screen it starts at x 362.
	    GUILayout.BeginArea(new Rect((Screen.width/2 - 150), 0, 300, 480));
		if ( GUILayout.Button("Demo 1") )
	    	Application.LoadLevel(1);// DemoScene_01
		if ( GUILayout.Button("Demo 1 Joystick") )
	    	Application.LoadLevel(2);// DemoScene_01_Joystick
		if ( GUILayout.Button("Demo 2") )
	    	Application.LoadLevel(3);// DemoScene_02
		if ( GUILayout.Button("Demo 2 COL") )
	    	Application.LoadLevel(4);// DemoScene_02_COL
		if ( GUILayout.Button("Demo 3") )
	    	Application.LoadLevel(5);// DemoScene_03
		if ( GUILayout.Button("Demo 3 Joystick") )
	    	Application.LoadLevel(6);// DemoScene_03_Joystick

		if ( GUILayout.Button("FPS Tutorial") )
	    	Application.LoadLevel(7);// FPSTutorial
		if ( GUILayout.Button("FPS Tutorial Joystick") )
	    	Application.LoadLevel(8);// FPSTutorial_Joystick

	    GUILayout.EndArea();
	}
}
