using UnityEngine;

// this script class is used to level managements
[System.Serializable]
public class _levels
{
	public string name;
	public GameObject _levelPrefab;
	public Transform _prefabCreationPoint;
	public int _applesToShoot;
	public int _arrowlimit;
}


public class LevelCreation : MonoBehaviour
{
	public _levels[] _gameLevels;
	private GameStatus mSgameStatus;
	GameObject _clone;
    

	void Start ()
	{

		// GameStatus must sit on this same GameObject, because targetCreate writes the level
		// values into it.
		mSgameStatus =gameObject.GetComponent<GameStatus> ();

		// for the purpose of calling it referring  values of all levels according to level selected
		targetCreate (1);
     
	
	}


	/// <summary>
	/// Stage indexes _gameLevels directly, so it is zero-based and must be below the array length.
	/// Any level already spawned is destroyed first, so only one level prefab exists at a time.
	/// </summary>
	public void targetCreate (int stage)
	{

		// to avoid two levels playing at the same time if exist destrry first
		if (_clone != null) {
			Destroy (_clone.gameObject);
		}

		// to instantiate level with certain parameter defined in level editor
		_clone =  Instantiate (_gameLevels [stage]._levelPrefab, _gameLevels [stage]._prefabCreationPoint.position, _gameLevels [stage]._levelPrefab.transform.rotation) as GameObject; 

		// to pass value to global variable to be used in other scirpt
		mSgameStatus._cuurentStage = stage;
		// GameStatus receives only the spawned level's apple count and arrow limit here.
		mSgameStatus._noOffApple = _gameLevels [stage]._applesToShoot;
		mSgameStatus._arrowLimit = _gameLevels [stage]._arrowlimit;
	}
    
	
	void Update ()
	{
		  
		
	
	}
}
