/*
 * A shop screen. It shows the saved coin total and starts consumable coin purchases through
 * ExternalInterfaceHandler. Reciever credits coins when the callback reports success. Back, by
 * button or Escape, returns to a screen chosen from GameManager's status, and mExitState then
 * blocks further input.
 */
using UnityEngine;

public class ShopScreen : GUIItemsManager
{
	
	public string _onBackLevelCompleteScreen;
	public string _onBackStageCompleteScreen;
	public string _onBackLevelFailedScreen;
	public string _onBackLevelFailedCharachterHitScreen;
	public GUIText _totalCoinsText;
	
	private float _loadTime;
	private bool mExitState;
	
	void Start ()
	{
		Init ();
		_totalCoinsText.text = PlayerPrefs.GetInt("AS3D_Coins").ToString();
	}
		
	void Update()
	{
		_loadTime += Time.deltaTime;
		// Escape is ignored for the first two seconds after the screen appears, while buttons
		// respond after 0.6 seconds.
		if( _loadTime >= 2.0f && Input.GetKeyUp(KeyCode.Escape) && !mExitState)
		{
			OnBackButtonPress();
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(!mExitState)
		{
			if(_loadTime >= 0.6f)
			{
				Debug.Log(item.name);
				if(item.name == "Button_Back")
				{
					OnBackButtonPress();
				}
				else if(item.name == "Button_500Coins")
				{
					// The product id string sent here comes back as strData in Reciever, which
					// credits coins by id: "2" adds 2000, "3" adds 5000 and "4" adds 7500.
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",Reciever);
				}
				else if(item.name == "Button_1200Coins")
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",Reciever);
				}
				else if(item.name == "Button_3000Coins")
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"4",Reciever);
				}			
			}
		}
	}
	
	public void Reciever(eEXTERNAL_REQ_TYPE reqType, string strData, string status)
	{
		// Only the exact string "true" counts as success; any other status leaves coins unchanged.
		if(status == "true")
		{
			switch(reqType)
			{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
				switch(strData)
				{
				case "2":
					{
						int m_Coins = PlayerPrefs.GetInt("AS3D_Coins") + 2000;
						PlayerPrefs.SetInt("AS3D_Coins",m_Coins);
						_totalCoinsText.text = m_Coins.ToString();
						break;
					}
				case "3":
					{
						int m_Coins = PlayerPrefs.GetInt("AS3D_Coins") + 5000;
						PlayerPrefs.SetInt("AS3D_Coins",m_Coins);
						_totalCoinsText.text = m_Coins.ToString();
						break;
					}
				case "4":
					{
						int m_Coins = PlayerPrefs.GetInt("AS3D_Coins") + 7500;
						PlayerPrefs.SetInt("AS3D_Coins",m_Coins);
						_totalCoinsText.text = m_Coins.ToString();
						break;
					}
				}
				break;
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				// A non-consumable purchase only sets the remove-ads flag.
				PlayerPrefs.SetInt("AP_RemoveAdds",1);
				break;
			}
		}
	}
	
	private void OnBackButtonPress()
	{
		if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.LEVEL_FAILED)
		{
			if(GameManager.instance.IsHitOnCharachter())
			{
				_screenManager.LoadScreen(_onBackLevelFailedCharachterHitScreen);	
			}
			else
			{
				_screenManager.LoadScreen(_onBackLevelFailedScreen);	
			}
		}
		else if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.LEVEL_FINISHED)
		{
			_screenManager.LoadScreen(_onBackLevelCompleteScreen);
		}
		else if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.STAGE_FINISHED)
		{
			_screenManager.LoadScreen(_onBackStageCompleteScreen);
		}
		// Set even when the status matches none of the cases above; in that case no screen loads
		// and the shop stops taking input.
		mExitState = true;
	}
}
