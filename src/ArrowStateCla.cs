/*
 * Career-mode copy of the arrow state, driven by MyEVENTCllasic codes: 1 GUI, 2 active, 3 paused,
 * 4 game over; other codes are ignored. The handler is subscribed in Start, and
 * CollisionManagerCla removes it before destroying the arrow.
 */
using UnityEngine;

public class ArrowStateCla : MonoBehaviour {

	/// <summary>
	/// Arrows current status 
	/// </summary>
	public enum eCurrArrowState
	{ ACTIVE,IDLE}
	
	public eCurrArrowState _currentArrowState;
	
	public enum eGameState {ISGUI, ISGAMEOVER,ISGAMEPAUSED,ISGAMEACTIVE}
	
	public eGameState _currentGameStatus;
	
	void Start () {
		MyEVENTCllasic.instances.onCheckGameStatus += ChangeStates;
	}
	
	void Update () {
	
	}
	
	public void ChangeStates(int i)
	{
		switch(i)
		{
		case 1:{
			_currentGameStatus = eGameState.ISGUI;
			}break;
		case 2:{
			_currentGameStatus = eGameState.ISGAMEACTIVE;
			}break;
		case 3:{
			_currentGameStatus = eGameState.ISGAMEPAUSED;
			}break;
		case 4:{
			_currentGameStatus = eGameState.ISGAMEOVER;
			}break;
		}
	}
}
