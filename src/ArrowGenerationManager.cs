using UnityEngine;

/// <summary>
/// Spawns a fresh arrow on request and hands it to the draw controls.
/// </summary>
public class ArrowGenerationManager : MonoBehaviour {

	//Variable to store generation point
	public Transform _arrowGenerationPoint;
	
	//Variable to store on creation parent point
	public Transform _onCreationArrowParentPoint;
	
	//Variable to store arrow drag and move
	public ArrowDragAndTarget _arrowDragAndTargetManager;
	
	//Variable to store created arrow
	public GameObject _arrow;
		
	/// <summary>
	/// Resets the pose before spawning so the arrow's parent point is in place.
	/// </summary>
	public void OnArrowCreation()
	{
		//Setting Transforms
		_arrowDragAndTargetManager.SetInitialTransforms();
		
		// Uses the prefab's own rotation, not the spawn point's.
		GameObject mCreatedArrow = (GameObject)Instantiate(_arrow,_arrowGenerationPoint.position,_arrow.transform.rotation);
		// Parented so it moves with the drawn string until released.
		mCreatedArrow.transform.parent = _onCreationArrowParentPoint;
		
		//Setting arrow drag and move reference.
		_arrowDragAndTargetManager.SetArrowReference(mCreatedArrow.transform);
		
		// Re-enables controls turned off at the end of the previous release.
		_arrowDragAndTargetManager.SetControlsActive(true);
	}
}
