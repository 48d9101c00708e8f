using UnityEngine;

// this script class is used to level managements
[System.Serializable]
public class _levelsCall
{
	public string name;
	public GameObject _levelPrefab;
	public Transform _prefabCreationPoint;
	public int _applesToShoot;
	public int _arrowlimit;
}


public class LevelCreationCllasic : MonoBehaviour
{
	public _levelsCall[] _gameLevels;
	private GameStatusCarrer mSgameStatus;
	
	
	void Start ()
	{
	
		
		
	}
	
	void Update ()
	{
		
		
		
	}
	/// <summary>
	/// Call baseInit first, because mSgameStatus is only assigned there. Earlier spawns are not
	/// destroyed, so every call adds another level prefab.
	/// </summary>
	public void targetCreate (int stage)
	{
		
		// to instantiate level with certain parameter defined in level editor
		Instantiate (_gameLevels [stage]._levelPrefab, _gameLevels [stage]._prefabCreationPoint.position, _gameLevels [stage]._levelPrefab.transform.rotation);
		
		// to pass value to global variable to be used in other scirpt
		mSgameStatus._cuurentStage = stage;
		mSgameStatus._noOffApple = _gameLevels [stage]._applesToShoot;
		mSgameStatus._arrowLimit = _gameLevels [stage]._arrowlimit;
		
	}

	public void	baseInit()
	{
		// GameStatusCarrer must sit on this same GameObject.
		mSgameStatus = gameObject.GetComponent<GameStatusCarrer> ();
		
		// for the purpose of calling it referring  values of all levels according to level selected
		targetCreate (1);

	}


}
