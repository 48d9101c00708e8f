/*
 * Scales its GUIText font linearly with screen width against a 480-pixel baseline, rounding up; a
 * 960-pixel screen doubles it.
 */
using UnityEngine;

public class TextSizeManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if(guiText!= null)
		{
			float fMul = Screen.width / 480.0f;
			guiText.fontSize = Mathf.CeilToInt(guiText.fontSize * fMul);
		}
	}
}
