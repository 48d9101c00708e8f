/*
 * Tracks a running total score and the score earned in the current level, and shows the total in a
 * GUIText. Best and stage scores are kept in PlayerPrefs under keys chosen by isSideViewGame in
 * Start, so the storage methods depend on Start having run.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public GUIText _scoreText;
	public int _scoreToAdd = 100;
	
	/// <summary>
	/// Static, so the total carries across scene reloads until ResetScore or RestartLevel changes
	/// it.
	/// </summary>
	private static int miScore;
	public int miLevelScore;
	
	public bool isSideViewGame;
	
	//PlayerPrefs Keys
	private string mBestScoreKey;
	private string mStageScore;
	
	private int mlScore; 
	
	public static bool mRestartLevel;
	public static bool mRestartStage;
	
	// Use this for initialization
	void Start ()
	{
		if(isSideViewGame)
		{
			mBestScoreKey = "SideViewBest";
			mStageScore = "SideStageScore";
		}
		else
		{
			mBestScoreKey = "FPSBest";
			mStageScore = "FPSStageScore";
		}
		
		_scoreText.text = miScore.ToString();
	}
	
	public void AddGameScore(int mScoreMultiPlier)
	{
		miScore += _scoreToAdd * mScoreMultiPlier;
		
		// Fires only on the add that crosses 50000. For example, 49950 plus 100 gives 50050, and
		// the previous 49950 was below the mark; later adds fail the second test.
		if(miScore >= 50000 && miScore - _scoreToAdd * mScoreMultiPlier < 50000)
		{
			AcheivmentManager.instance.ReachedFiftyThousand();
		}
		
		miLevelScore += _scoreToAdd * mScoreMultiPlier;
		_scoreText.text = miScore.ToString();
	}
	
	public void OnLevelCompleteSetLevelScore()
	{
		mlScore = miLevelScore;
		// Adds a 100-point completion bonus and saves the same value under a fixed key, whatever
		// the game mode.
		miLevelScore = mlScore + 100;
		PlayerPrefs.SetInt("SideViewLevelScore",mlScore + 100);
		Debug.Log("On Level Complete:" + miLevelScore);
	}
	
	public int GetGameScore()
	{
		return miScore;
	}
	
	public int GetBestScore()
	{
		int best = PlayerPrefs.GetInt(mBestScoreKey);
		
		// A new best is written back at once and submitted externally as a string, so each call
		// with a higher score saves and sends again.
		if(miScore > best)
		{
			best = miScore;
			PlayerPrefs.SetInt(mBestScoreKey, miScore);
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,string.Empty+best,null);
		}
		return best;
	}
	
	public void ResteScore()
	{
		PlayerPrefs.SetInt(mBestScoreKey,0);
	}
	
	public void SetStageScore()
	{
		PlayerPrefs.SetInt(mStageScore,miScore);
	}
	
	public void ResetStageScore()
	{
		PlayerPrefs.SetInt(mStageScore,0);
	}
	
	public void ResetLevelScore()
	{
		miLevelScore = 0;
	}
	
	public void ResetScore()
	{
		miScore = 0;
	}
	
	public void RestartLevel()
	{
		mRestartLevel = true;
		mRestartStage = false;
		// Removes this level's points from the total. For example, a total of 3000 with 800 from
		// the level becomes 2200.
		miScore = miScore - miLevelScore;	
	}
	
	public void RestartStage()
	{
		mRestartLevel = false;
		mRestartStage = true;
	}
}
