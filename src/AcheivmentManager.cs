/*
 * Counts apple hits in a row, character hits and head shots, and spawns the matching achievement
 * prefab when a count lands exactly on a threshold. The apple streak belongs to this component and
 * is cleared by ResetAppleHit. The character and head-shot counts are static, so they outlast a
 * scene reload until ResetStaticValues clears them.
 */
using UnityEngine;

public class AcheivmentManager : MonoBehaviour {

	public static AcheivmentManager instance;
	private int miApplesHit = 0;
	private static int miCharachterHits = 0;
	
	public GameObject[] _AchievementUI;

	private static int mHeadShot = 0;

	// Use this for initialization
	void Start () {
		instance = this;
	}

	public void OnApplesHit ()
	{
		miApplesHit ++;
		if(miApplesHit == 13)
		{
			LoadAchUI(0);
			Debug.Log("Acheivment: Cleared 13 Apples in a Row");
		}
		else if(miApplesHit == 20)
		{
			LoadAchUI(1);
			Debug.Log("Acheivment: Cleared 20 Apples in a Row");
		}
		else if(miApplesHit == 30)
		{
			LoadAchUI(2);
			Debug.Log("Acheivment: Cleared 30 Apples in a Row");
		}
		else if(miApplesHit == 40)
		{
			LoadAchUI(3);
			Debug.Log("Acheivment: Cleared 40 Apples in a Row");
		}
	}

	public void ResetAppleHit ()
	{
		miApplesHit = 0;
	}

	public void OnGameComplete ()
	{
	}

	public void ReachedFiftyThousand ()
	{
		LoadAchUI(4);
	}

	public void OnGameCompleteWithoutMurder ()
	{
		// Reads the static hit count, so any character hit since the last ResetStaticValues blocks
		// this achievement.
		if(miCharachterHits == 0)
		{
			LoadAchUI(9);
		}
	}

	public void OnFifthStageEnter ()
	{

	}

	public void OnHitCharachter ()
	{
		miCharachterHits ++;
		if(miCharachterHits == 5)
		{
			Debug.Log("Acheivments: 5 times Murder");
		}
		else if(miCharachterHits == 10)
		{
			LoadAchUI(5);
			Debug.Log("Acheivments : 10 times Murder");
		}
		else if(miCharachterHits == 20)
		{
			LoadAchUI(6);
			Debug.Log("Acheivments : 20 times Murder");
		}
	}

	public void ResetStaticValues()
	{
		miCharachterHits = 0;
		mHeadShot = 0;
	}

	public void OnHeadShot ()
	{
		mHeadShot ++;
		if (mHeadShot == 5)
		{
			LoadAchUI (7);
			Debug.Log ("Achievement: 5 Head Shots");
		}

		if (mHeadShot == 10)
		{
			LoadAchUI (8);
			Debug.Log("Achievment : 10 Head Shots");
		}
	}

	private void LoadAchUI (int pIndex)
	{
		if(Application.loadedLevel == 2)
		{
			// Level 2 uses its own banners ten slots later, so a 5-head-shot banner there loads
			// index 17 and the array needs entries up to 19.
			pIndex += 10;
		}
		Instantiate(_AchievementUI[pIndex]);
	}
}
