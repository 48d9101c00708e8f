using UnityEngine;

/// <summary>
/// Holds low and high quality presets. SetHighQuality writes the high antialiasing level and master
/// texture limit into Unity's QualitySettings, each only when its change flag is on.
/// </summary>
public class QualityManager : MonoBehaviour 
{
	public bool _changeAntialising;
	public int _lowQualityAntialising ;
	
	public bool _changeTextureResolution;
	public int _lowQualityTexture;
	
	public int _highQualityAntialising = 2;
	public int _highQualityTexture;
	
	public bool _changeAnisotropic;
	public int _lowLevelAnisotropic;
	public int _highLevelAnisotropic;
	
	void Start () 
	{
	}
	
	private void SetHighQuality()
	{
		if(_changeAntialising)
		{
			QualitySettings.antiAliasing = _highQualityAntialising;
		}
		
		if(_changeTextureResolution)
		{
			// masterTextureLimit 0 means full texture resolution, and each step up halves it.
			QualitySettings.masterTextureLimit = _highQualityTexture;
		}
	}
}
