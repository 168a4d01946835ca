/*
 * Lets the player drag objects whose names contain minigame_obj with the mouse. A press picks the
 * object by raycast and records its screen depth and grab offset, holding the button moves it
 * while keeping that offset, and release clears the selection. Update handles input only until the
 * game is finished. After that it starts FinishedAnimation, and a click once the animation reports
 * finished sets declareFinished, which ends all further work.
 */
using UnityEngine;

public class MixingManager : MonoBehaviour {
	

	private GameObject currentHit;
	private Vector3 screenPoint;
	private Vector3 offset;
	private bool draged;
	public bool declareFinished;
	public bool isTimeStopped;
	public bool isFinished;
	private bool isObjectInFront;

	
	/// <summary>
	/// Returns the first object hit under the screen point only if its name contains minigame_obj;
	/// otherwise it returns null.
	/// </summary>
	public GameObject getHitObject(Vector3 pos){
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit)){
			if(hit.transform.gameObject.name.Contains("minigame_obj")){
				return hit.transform.gameObject;   
			}
		}
		return null;
	}
	
	//gets the position where the finger was dragged
	private Vector3 getDraggedToPosition() {	
		// Uses the picked object's screen depth so the cursor maps into that object's plane, then
		// adds the press-time offset.
		Vector3 draggedToPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(draggedToPosition) + offset;
		return cursorPosition;
	}

	/// <summary>
	/// Tolerance here is 0.8 units on x and y, with z ignored; objects 0.8 apart still match, while
	/// a gap of 0.9 does not.
	/// </summary>
	private bool areVectorsAlmoustEqual(Vector3 vector1, Vector3 vector2) {
		if(Mathf.Abs(vector1.x - vector2.x) > 0.8f) {
			return false;
		}
		if(Mathf.Abs(vector1.y - vector2.y) > 0.8f) {
			return false;
		}
		return true;
	}
	
	private bool isCurrentPieceMovable(string name) {
		return true;
	}
	
	//used for moving an images position
	private void dragPuzzlePiece(GameObject puzzlePiece) {
		// isCurrentPieceMovable returns true for every name, so any picked piece moves.
		if(isCurrentPieceMovable(puzzlePiece.name)) {
			Vector3 oldPosition = puzzlePiece.transform.position;
			Vector3 newPosition = getDraggedToPosition();
			puzzlePiece.transform.position = newPosition;	
		}
	}


	void ObjectSelect () {
	
		if(Input.GetMouseButtonDown(0)){
			
			currentHit = getHitObject(Input.mousePosition);
			
			if(currentHit != null)
			{		
				draged = false;
				screenPoint = Camera.main.WorldToScreenPoint(currentHit.transform.position);
				offset = currentHit.transform.position-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			}
		}
		if(Input.GetMouseButton(0) && currentHit != null) {
			dragPuzzlePiece(currentHit);
		}
		if(Input.GetMouseButtonUp(0) && currentHit != null)
		{
			
				
				if(areVectorsAlmoustEqual(currentHit.transform.position,GameObject.Find("spot_level").transform.position))
				{	
					
				}
			
				currentHit = null;
		}
		
}
	
	// Update is called once per frame
	void Update () {

		if(!declareFinished) {
			// Input is handled only with fewer than two touches, before isFinished and while time
			// is not stopped.
			if(Input.touchCount < 2) {
				if(!isFinished) {
					if(!isTimeStopped){
						ObjectSelect();
					}
				}
				else {
					// Called every frame once finished, but startAnimation starts the animation
					// only while FinishedAnimation reports it not loaded.
					startAnimation();
					if(gameObject.GetComponent<FinishedAnimation>().isAnimationFinished && Input.GetMouseButtonDown(0))
					{
						declareFinished = true;
						callGameManagerFinishedFunctions();
						
					}
				}
			}
		}
	}



	private void callGameManagerFinishedFunctions()
	{
	}

	private void finishedAnimation() {
		gameObject.GetComponent<FinishedAnimation>().runAnimation(PuzzleMiniGameValues.getFinishedAnimationFunctionName(Application.loadedLevelName));
	}
	
	private void startAnimation() {
		if(!gameObject.GetComponent<FinishedAnimation>().isAnimationLoaded) {
			gameObject.GetComponent<FinishedAnimation>().runAnimation(PuzzleMiniGameValues.getFinishedAnimationFunctionName(Application.loadedLevelName));
		}
	}






}
