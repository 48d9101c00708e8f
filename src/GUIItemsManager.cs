using UnityEngine;

// A screen enters, then settles and takes input.
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled
}

/// <summary>
/// Base of the screens: its GUIItem children report taps here. Screens declare their own
/// Awake/Start/Update, so the entry runs on an Invoke started from Init.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState;
	
	// Length of the entry in seconds.
	float mEntryTime = 0.3f;
	
	/// <summary>
	/// Called from each screen's Start: takes the screen manager and starts the entry.
	/// </summary>
	protected void Init()
	{
		if(_screenManager == null)
			_screenManager = (ScreenManager)FindObjectOfType(typeof(ScreenManager));
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		Invoke("EndEntry", mEntryTime);
	}
	
	void EndEntry()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}
	
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	
	public virtual void OnBackButton()
	{
	}
	
	public virtual void OnEntryAnimationCompleted()
	{
	}
	
	public virtual void OnExitAnimationCompleted()
	{
	}
}
