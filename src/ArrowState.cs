/*
 * Holds an arrow's flight state and a copy of the game state driven by MyEvent status codes: 1
 * GUI, 2 active, 3 paused, 4 game over. Any other code leaves the state unchanged. The handler is
 * subscribed in Start, and CollisionManager removes it before the arrow is destroyed.
 */
using UnityEngine;

public class ArrowState : MonoBehaviour {
	
	/// <summary>
	/// Arrows current status 
	/// </summary>
	public enum ECurrArrowState
	{ ACTIVE, IDLE}
	
	public ECurrArrowState _currentArrowState;
	
	public enum EGameState {ISGUI, ISGAMEOVER, ISGAMEPAUSED, ISGAMEACTIVE}
	
	public EGameState _currentGameStatus;
	
	void Start () {
		MyEvent.instances.onCheckGameStatus += ChangeStates;
	}
	
	void Update () {
	
	}
	
	public void ChangeStates(int i)
	{
		switch(i)
		{
			case 1:{
				_currentGameStatus = EGameState.ISGUI;
			}break;
			case 2:{
				_currentGameStatus = EGameState.ISGAMEACTIVE;
			}break;
			case 3:{
				_currentGameStatus = EGameState.ISGAMEPAUSED;
			}break;
			case 4:{
				_currentGameStatus = EGameState.ISGAMEOVER;
			}break;
		}
	}
}
