using UnityEngine;

// this script class is used to level managements
[System.Serializable]
public class _levels1
{
		public string name;
		public GameObject _levelPrefab;
		public Transform _prefabCreationPoint;
		public int _applesToShoot;
		public int _arrowlimit;
		public bool  _conjugativeShot;
}
	
[System.Serializable]
public class Stage
	{
		public string name;
		public _levels1[] _gameLevels;
	}

public class LevelManager : MonoBehaviour
{
	public Transform _gameController;
	private GameStatus mSgameStatus;
	public Stage[] _gameStage;
	GameObject _clone;
	public Transform _camera;
	public Transform[] _camMovePostion;

	private Vector3 _targetpostion;
	public float[] _stageBasedGravity;
    

	void Start ()
	{

	}

	void Update ()
	{

	}

	public void baseInit ()
	{

		mSgameStatus = _gameController.GetComponent<GameStatus> ();

		_targetpostion = _camera.transform.position;
		// Fills the first 10 camera slots, starting at the camera and stepping 0.4 along x. A
		// camera at x = 2 gives slots at 2, 2.4 … 5.6. _camMovePostion needs at least 10 entries.
		for (int i = 0; i < 10; i++) {

			_camMovePostion [i].position = _targetpostion;
			_targetpostion = new Vector3 (_targetpostion.x +0.4f, _targetpostion.y, _targetpostion.z);
		}
		// for the purpose of calling it referring  values of all levels according to level selected// select with level and stage
		createLevel (9, 3);
	}

	public void createLevel (int stage, int level)
	{
		targetCreate (stage, level);
	}

	public void targetCreate (int stage, int level)
	{

		// to avoid two levels playing at the same time if exist destrry first
		if (_clone != null) {
			Destroy (_clone.gameObject);
		}
        _clone = Instantiate(_gameStage[stage]._gameLevels[level]._levelPrefab, _gameStage[stage]._gameLevels[level]._prefabCreationPoint.transform.position,_gameStage[stage]._gameLevels[level]._levelPrefab.transform.rotation) as GameObject;
		// to pass value to global variable to be used in other scirpt
		mSgameStatus._cuurentStage = stage;
		mSgameStatus._noOffApple = _gameStage  [stage]._gameLevels [level]._applesToShoot;
		// Keeps the starting apple count separately from _noOffApple.
		mSgameStatus._targetApple = mSgameStatus._noOffApple;
		mSgameStatus._arrowLimit = _gameStage [stage]._gameLevels [level]._arrowlimit;
		mSgameStatus._conjugativeShot = _gameStage [stage]._gameLevels [level]._conjugativeShot;
		
		// The camera slides over 0.5 to the slot indexed by stage, so stage must also be a valid
		// index into _camMovePostion.
		AppleRefferencePoint.moveApple (_camera.transform.gameObject, _camera.transform.position,  _camMovePostion[stage].position,0.5F , _EaseType.linear);
		// Gravity is global and set per stage, so _stageBasedGravity needs an entry for every
		// stage used. Negative values pull downward.
		Physics.gravity = new Vector3 (0, _stageBasedGravity [stage], 0);
	}



}
