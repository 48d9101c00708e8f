using UnityEngine;

/// <summary>
/// A GUIItem that shows a texture per state on its GUITexture.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	public Texture2D _texHoverState;
	public Texture2D _texDisabledState;
	
	protected override void ShowState(bool isPressed, bool isHover)
	{
		Texture2D texture = _texNormalState;
		if(isHover && _texHoverState != null)
			texture = _texHoverState;
		if(isPressed && _texSelectedState != null)
			texture = _texSelectedState;
		if(texture != null)
			guiTexture.texture = texture;
	}
	
	void OnDisable ()
	{
		if(_texDisabledState != null)
			guiTexture.texture = _texDisabledState;
	}
}
