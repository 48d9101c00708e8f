/*
 * Runs the main menu. It starts the external interface and banner ads, restores sound and
 * first-run settings, and starts either game mode. Picking a mode sets physics gravity and
 * timestep, writes "LevelToLoad" for LoadingScreens to read, and switches to "LoadingScreen".
 * Purchase results come back through Reciever. CustomType runs after a short Invoke delay and
 * shows or hides the remove-ads button by build type.
 */
using UnityEngine;

public class MainMenuScreen : GUIItemsManager
{
	GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	public Texture _classicTutorial;
	public Texture _standardTutorial;
	public Texture _soundOnImage;
	public Texture _soundOffImage;
	public GUITexture _soundGUITexture;
	public GUIItemButton _soundButton;
	string mStageScore;
	Camera mSecondryCamera;
	int _resetLevelUseTimes;
	
	public GameObject _RemoveAds;
	
	public float mfBuildTypeDelay 	= 0.001f;
	
	private void Awake()
	{	
		// Initialize is sent before any ad request so the external side is ready for the banner
		// request that follows.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
		PlayerPrefs.SetInt("AP_RemoveAdds",1);
		if(PlayerPrefs.GetInt("AP_RemoveAdds") == 1)
		{
			_RemoveAds.SetActive(false);
		}
		// Then the build type decides: free builds show it.
		Invoke("CustomType", mfBuildTypeDelay);
		
		// First run only: "PlayTime" is 0, so the player gets 20 resets and the flag is set so
		// this happens once.
		if(PlayerPrefs.GetInt("PlayTime") == 0)
		{
			PlayerPrefs.SetInt("AP_ResetLevel", 20);
			PlayerPrefs.SetInt("PlayTime", 1);
		}
		
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;
		
		// Restores a saved mute. All four button state textures are swapped so the button looks
		// the same in every state.
		if(PlayerPrefs.GetInt("SoundOff") == 1)
		{
			_soundGUITexture.texture = _soundOffImage;
            _soundButton._texNormalState = (Texture2D)_soundOffImage;
			_soundButton._texSelectedState = (Texture2D)_soundOffImage;			
			_soundButton._texHoverState = (Texture2D)_soundOffImage;			
			_soundButton._texDisabledState = (Texture2D)_soundOffImage;
			AudioListener.volume = 0;
		}
	
		mSecondryCamera = GameObject.Find("SecondryCamera").camera;
		mStageScore = "FPSStageScore";
		
		_resetLevelUseTimes = PlayerPrefs.GetInt("AP_ResetLevel");
		
		// Both stored stage values start at 0 each time the menu opens.
		PlayerPrefs.SetInt("SideViewStage",0);
		PlayerPrefs.SetInt("FPSViewStage",0);
		
	}

	private void CustomType()
	{
		switch(ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free:
			{
				_RemoveAds.SetActive(true);
				break;
			}
			case eEXTERNAL_Build_Type.Premium:
			{
				_RemoveAds.SetActive(false);
				break;
			}
			case eEXTERNAL_Build_Type.Custom:
			{
				_RemoveAds.SetActive(false);
				break;
			}
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Taps count only once the screen manager state is Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "ClassicMode")
			{	
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				_loadingScreen.texture = _classicTutorial;
				// Classic mode uses stronger gravity (-15) and a 0.02 s frame cap. Standard uses
				// -5 and 0.015 s. Both use a 0.01 s fixed step.
				Physics.gravity = new Vector3(0,-15,0);
				Time.fixedDeltaTime = 0.01f;
				Time.maximumDeltaTime = 0.02f;
				// LoadingScreens reads this value to pick its image and the scene index to load.
				PlayerPrefs.SetInt("LevelToLoad", 1);
				mSecondryCamera.enabled = false; 
				_screenManager.LoadScreen("LoadingScreen");
			}
			else if(item.name == "StandardMode")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				_loadingScreen.texture = _standardTutorial;
				Physics.gravity = new Vector3(0,-5,0);
				Time.fixedDeltaTime = 0.01f;
				Time.maximumDeltaTime = 0.015f;
				PlayerPrefs.SetInt("LevelToLoad", 2);
				mSecondryCamera.enabled = false;
				_screenManager.LoadScreen("LoadingScreen");
			}
			else if(item.name == "Sound")
			{
				// Toggles between the two stored states, 1 (muted) and 0 (sound on).
				// AudioListener.volume follows the flag.
				if(PlayerPrefs.GetInt("SoundOff") == 1)
				{
					_soundGUITexture.texture = _soundOnImage;
					_soundButton._texNormalState = (Texture2D)_soundOnImage;
					_soundButton._texSelectedState = (Texture2D)_soundOnImage;
					_soundButton._texHoverState = (Texture2D)_soundOnImage;
					_soundButton._texDisabledState = (Texture2D)_soundOnImage;
					PlayerPrefs.SetInt("SoundOff", 0);
					AudioListener.volume = 1;
				}
				else if(PlayerPrefs.GetInt("SoundOff") == 0)
				{
					_soundGUITexture.texture = _soundOffImage;
					_soundButton._texNormalState = (Texture2D)_soundOffImage;
					_soundButton._texSelectedState = (Texture2D)_soundOffImage;
					_soundButton._texHoverState = (Texture2D)_soundOffImage;
					_soundButton._texDisabledState = (Texture2D)_soundOffImage;
					PlayerPrefs.SetInt("SoundOff", 1);
					AudioListener.volume = 0;
				}
			}
			else if(item.name == "RemoveAds")
			{
				// Passes Reciever as the callback, so a successful purchase hides the button.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", Reciever);
			}
			else if(item.name == "ResetLevelPurchase")
			{
			}
		}
	}
	
	public void Reciever(eEXTERNAL_REQ_TYPE reqType, string strData , string status)
	{
		// Only status "true" counts. A consumable adds 5 resets to the count read in Start. The
		// non-consumable hides the remove-ads button and stores the flag.
		if(status == "true")
		{
			switch(reqType)
			{		
				case eEXTERNAL_REQ_TYPE.InAppConsumable:
				{
					UpdateResetLevels();
					break;
				}
				case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				{
					_RemoveAds.SetActive(false);
					PlayerPrefs.SetInt("AP_RemoveAdds",1);
					break;
				}
			}
		}
	}
	
	private void UpdateResetLevels()
	{
		_resetLevelUseTimes = _resetLevelUseTimes + 5;
		PlayerPrefs.SetInt("AP_ResetLevel", _resetLevelUseTimes);
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape, which is also the Android back key, sends a quit request to the external
		// handler.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
		}
	}
}
