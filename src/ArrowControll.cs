/*
 * On Start, attaches this arrow to the scene's bow rig. It looks up the rig's parts by object
 * name, then parents the arrow to the "Arrowclone11" point at its local origin with unit scale,
 * and sets the arrow speed.
 */
using UnityEngine;

public class ArrowControll : MonoBehaviour 
{
	
	public Transform _bow;
	private Transform mtbowTransform;
	public GameObject _inputArea;
	public Transform _playerHead;
	
	public Transform _rightUpperArm;
	public Transform _rightLowerArm;
	public Transform _spine;
	
	public float _upperArmSpeed;
	public float _lowerArmSpeed;
	public float _ArrowSpeed;
	public float _spinSpeed;
	private Transform _mytransform;
	
	public Transform _PlayerLookAt;
	public Transform _Bip001Spine1;
	public Transform _point;
	public Transform _bowmain;
	public Transform _string;
	public Transform _characterMoment;
	
	public Transform _LookAtObject;
	
	// Use this for initialization
	void Start () 
	{
		_mytransform = transform;
		
		// These lookups replace any inspector assignments. GameObject.Find returns null when no
		// active object has the name, so each line throws if the scene lacks that object.
		_characterMoment = GameObject.Find("CharacterMoment").transform;
		_LookAtObject = GameObject.Find("LookAtObject").transform;
		_string = GameObject.Find("string controller").transform;
		_bowmain = GameObject.Find("bow main").transform;
		_Bip001Spine1 = GameObject.Find("Bip001 Spine1").transform;
		_bow = GameObject.Find("LeftArmParent").transform;
		_inputArea = GameObject.Find("InputArea").gameObject;
		
		_point = GameObject.Find("Arrowclone11").transform;
		// The parent is set before the local position and scale, so the zero position and unit
		// scale are relative to the point.
		_mytransform.parent = _point;
		_mytransform.localPosition = new Vector3(0,0,0) ;
		_mytransform.localScale = new Vector3 (1,1,1);
		// Overrides whatever speed was set in the inspector.
		_ArrowSpeed = 2f;
	}
}
