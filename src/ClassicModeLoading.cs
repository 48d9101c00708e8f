/*
 * Drives the classic-mode intro screen and requests background ads. On a first load it waits for
 * the start button. On a reload it hides the button and text, swaps the background, and goes
 * straight to the in-game "PauseButton" screen once the entry animation ends. Selecting the start
 * button or pressing back also initialises the game and loads that screen.
 */
using UnityEngine;

public class ClassicModeLoading : GUIItemsManager 
{
	public Texture _bgImage;
	public GUITexture _bg;
	public GameObject _playButton;
	public GameObject _playText;
	public GUIText _tutorial1;
	public GUIText _tutorial12;

	void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}

	// Use this for initialization
	void Start () {

		Init();

		// The reload flag is set to true by the level completion screen's Restart choice and to
		// false by Menu and back.
		if(GameManager.instance.IsReLoadScene())
		{
			_playButton.SetActive(false);
			_bg.texture = _bgImage;
			_playText.SetActive(false);
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;

		// Do game item selection stuff....
		if(item.name == "StartGameButton")
		{
			EventManager.instance.InitGame();
			_screenManager.LoadScreen("PauseButton");
		}
	}
	
	public override void OnBackButton()
	{
		EventManager.instance.InitGame();
		_screenManager.LoadScreen("PauseButton");
	}
	public override void OnEntryAnimationCompleted()
	{
		// Banner ads stay hidden while this screen shows and come back at the bottom when it
		// exits.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);

		if(GameManager.instance.IsReLoadScene())
		{
			EventManager.instance.InitGame();
			_screenManager.LoadScreen("PauseButton");
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
	}

}
