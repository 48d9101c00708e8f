/*
 * Asks the player to confirm a full game reset. "Yes" clears stage, level and score state through
 * ChallengesLoader and ScoreManager, then reloads the current scene with reload turned on. "No"
 * returns to the screen whose name the caller stored in "ResetBackScreen".
 */
using UnityEngine;

public class ResetGameScreen : GUIItemsManager {
	
	public AudioClip _buttonPressClip;
	ChallengesLoader _challengeLoader;
	ScoreManager _scoreManager;
	GUITexture _loadingScreen;
	public Texture _loadingImageClassic;
	public Texture _loadingImageStandard;

	// Use this for initialization
	void Start () {
		Init();
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;
		
		// The loading image depends on the current scene index, as in the other end screens.
		if(Application.loadedLevel == 1)
		{
			_loadingScreen.texture = _loadingImageClassic;
		}
		
		if(Application.loadedLevel == 2)
		{
			_loadingScreen.texture = _loadingImageStandard;
		}
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Both answers need the Settled state, because the else-if binds to the inner if.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		if(item.name == "Yes")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
			_challengeLoader.ResetStageIndex();
			_challengeLoader.ResetLevelIndex();
			_scoreManager.ResetStageScore();
			_scoreManager.ResteScore();
			_scoreManager.ResetScore();
			_scoreManager.ResetLevelScore();
			GameManager.instance.SetReLoadScene(true);
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			Application.LoadLevelAsync(Application.loadedLevel);
		}
		else if(item.name == "No")
		{
			// Goes back to whichever screen opened this one, such as PauseScreen or
			// LevelFailedScreen, by the name it stored.
			_screenManager.LoadScreen(PlayerPrefs.GetString("ResetBackScreen"));
		}
	}
}
