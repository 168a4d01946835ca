/*
 * Per-piece state for the mirror puzzle. Each piece stores where it was picked up and where it
 * belongs. A drop within 0.3 units of the target locks the piece there. The manager calls these
 * methods while dragging, and they play pick, drop and lock sounds through the camera's
 * SoundManager.
 */
using UnityEngine;

public class MirrorPieceVariables : MonoBehaviour {

	public bool isInPosition, isOnTable, isOnMirror;
	public Vector3 oldPosition;
	public Vector3 finalPosition;
	
	private float tolerance;
	// Use this for initialization
	void Start () {
		isInPosition = false;
		isOnTable = false;
		isOnMirror = false;
		oldPosition = this.gameObject.transform.position;
		tolerance = 0.3f;
	}
	
	public void GoBack(){
		gameObject.transform.position = oldPosition;
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_mirror_piece_drop", 1, false);
		
	}
	
	/// <summary>
	/// Within tolerance the piece jumps exactly to finalPosition and counts as placed. For example,
	/// a drop 0.25 away locks, while a drop 0.35 away stays where it fell and clears isInPosition.
	/// </summary>
	public void SnapToPosition(Vector3 poz){
		if(Vector3.Distance(finalPosition, poz) < tolerance)
		{
			isInPosition = true;
			this.gameObject.transform.position = finalPosition;
			GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_mirror_piece_lock", 1, false);
		} else {
			GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_mirror_piece_drop", 1, false);
			this.gameObject.transform.position = poz;
			isInPosition = false;
		}
		
	}
	
	public void StartAnimation(){
		this.gameObject.GetComponentInChildren<Animation>().Play();
		// Each piece gets its own random playback speed between 0 and 1, so the pieces do not
		// animate in step.
		this.gameObject.GetComponentInChildren<Animation>()["MirrorPiecesAnimation"].speed = Random.Range (0.0f, 1.0f);
		this.gameObject.GetComponentInChildren<Animation>().animation.Play();
		
	}
	
	public void StopAnimation(){
		// Rewinding and setting the speed to zero hold the animation at its first frame while the
		// piece is carried.
		this.gameObject.GetComponentInChildren<Animation>().Rewind();
		this.gameObject.GetComponentInChildren<Animation>()["MirrorPiecesAnimation"].speed = 0;
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_mirror_piece_pick", 1, false);
	}
}
