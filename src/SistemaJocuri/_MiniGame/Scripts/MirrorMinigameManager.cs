/*
 * Runs the mirror puzzle. Start gives each child of Pieces a MirrorPieceVariables whose target is
 * the child's starting spot, then scatters the pieces over the Table bounds. Until the game is
 * finished, Update picks a piece on mouse down and drags it, returning it if it reaches the
 * GUIBlocker. On release it either snaps the piece via SnapToPosition when it is over the table or
 * mirror, or sends it back. After each release all pieces are checked, and the level ends once
 * each one reports isInPosition; SkipPressed forces every piece home and ends at once.
 */
using UnityEngine;

public class MirrorMinigameManager : MonoBehaviour {
	
	private bool startDrag;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	private GameObject currentPiece;
	
	
	/// <summary>
	/// Counts pieces set up in AddScriptsOnPieces.
	/// </summary>
	private int totalPuzzlePieces;
	private int nrOfPuzzlePieces;
	
	
	private GameObject tableRef, mirrorRef;
	
	private Transform piecesContainer;
	
	/// <summary>
	/// Once this is true, Update ignores all input.
	/// </summary>
	private bool minigameFinished;
	
	private GameObject guiBlockerRef;
	
	
	// Use this for initialization
	void Start () {
		minigameFinished = false;
		OpenWorldGameManager.ContinueTransition();
		
		startDrag = false;
		tableRef = GameObject.Find("Table");
		mirrorRef = GameObject.Find("Mirror");
		
		currentPiece = GameObject.Find("Piece01");
		
		guiBlockerRef = GameObject.Find("GUIBlocker");

		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("CP00L03_amb", 1, true);
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_mirror_float", 1, true);
		
		AddScriptsOnPieces();
	}
	
	private void AddScriptsOnPieces(){
		piecesContainer = GameObject.Find("Pieces").transform;
		
		foreach(Transform child in piecesContainer){
			child.gameObject.AddComponent <MirrorPieceVariables>(); 
			// The scene's starting position becomes the target before RandomizePieces moves the
			// piece, so the scene's initial layout is the solved one.
			child.gameObject.GetComponent<MirrorPieceVariables>().finalPosition = child.transform.position;
		
		
			child.gameObject.GetComponent<MirrorPieceVariables>().StartAnimation();
			totalPuzzlePieces++;
		}
		
		RandomizePieces();
	}
	
	private void RandomizePieces(){
		
		// The spawn area is the table renderer's world bounds in x and y; each piece keeps its own
		// z.
		float centerX = tableRef.renderer.bounds.center.x;
		float halfWidthX = tableRef.renderer.bounds.size.x / 2;
		
		
		float centerY = tableRef.renderer.bounds.center.y;
		float halfWidthY = tableRef.renderer.bounds.size.y / 2;
		
		for(int i=0; i < piecesContainer.GetChildCount();i++){
			
			float randomX = Random.Range(centerX - halfWidthX, centerX + halfWidthX);
			float randomY = Random.Range(centerY - halfWidthY, centerY + halfWidthY);
			
			Vector3 spawnedPozition = new Vector3(randomX, randomY, piecesContainer.GetChild(i).transform.position.z);
			
			bool isGoodToSpawn =false;
			
			// Rerolls until the point is at least 1.2 units from every earlier piece. Pieces after
			// index i still sit at their original spots and are not compared.
			while(!isGoodToSpawn){
				isGoodToSpawn = true;
				
				if(i > 0){
					for(int y=0; y < i; y++){
						if(Vector3.Distance(spawnedPozition, piecesContainer.GetChild(y).transform.position) < 1.2)
						{
							isGoodToSpawn = false;
							break;	
						}
					}
				}
				
				if(!isGoodToSpawn)
				{
					randomX = Random.Range(centerX - halfWidthX, centerX + halfWidthX);
					 randomY = Random.Range(centerY - halfWidthY, centerY + halfWidthY);
					spawnedPozition = new Vector3(randomX, randomY, piecesContainer.GetChild(i).transform.position.z);
				}
			}
			
			
			piecesContainer.GetChild(i).transform.position = spawnedPozition;		
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	if (!minigameFinished){
			
		if(Input.GetMouseButtonDown(0)){
			currentPiece = PieceClicked(Input.mousePosition);
			
			
			if(currentPiece != null){
				// Recorded on pick so that GoBack returns the piece to where it was grabbed.
				currentPiece.GetComponent<MirrorPieceVariables>().oldPosition = currentPiece.transform.position;
				
				screenPoint = Camera.main.WorldToScreenPoint(currentPiece.transform.position);
				offset = currentPiece.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				
				currentPiece.GetComponent<MirrorPieceVariables>().StopAnimation();
				
				startDrag = true;
			}
		}
		
		if(startDrag){
			// Dragging the piece's pivot into the GUIBlocker bounds cancels the drag and returns
			// the piece to oldPosition.
			if(!PieceIsOnGUI())
			{
				dragPuzzlePiece();
			} else
			if(currentPiece!= null){
				currentPiece.GetComponent<MirrorPieceVariables>().GoBack();
				startDrag = false;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			startDrag = false;
			
			if(currentPiece != null){
				
				
				// PieceIsOnTable and PieceIsOnMirror also set the piece's isOnTable and isOnMirror
				// flags as a side effect.
				if(PieceIsOnTable() || PieceIsOnMirror()){
					
					currentPiece.GetComponent<MirrorPieceVariables>().oldPosition = currentPiece.transform.position;
					// oldPosition is updated first so a later cancelled drag returns the piece
					// here. SnapToPosition then locks it only if it lies within 0.3 of its target.
					currentPiece.GetComponent<MirrorPieceVariables>().SnapToPosition(currentPiece.transform.position);
					
				} else {
					currentPiece.GetComponent<MirrorPieceVariables>().GoBack();
				}
				
				
				// A piece left on the table resumes floating, while one on the mirror stays still.
				if(PieceIsOnTable()){
					currentPiece.GetComponent<MirrorPieceVariables>().StartAnimation();
				}
				
				// This call is kept only to refresh the piece's isOnMirror flag.
				PieceIsOnMirror();
				
				currentPiece = null;
				
				if(CheckForLevelComplete()){
					minigameFinished = true;
					FinishLevel();
				}
			}
		}
		}
		
	}
	
	/// <summary>
	/// Scans all pieces without stopping early; an empty Pieces container counts as won.
	/// </summary>
	private bool CheckForLevelComplete(){
		bool playerWon = true;
		
		foreach(Transform child in piecesContainer){
			if(child.gameObject.GetComponent<MirrorPieceVariables>().isInPosition == false)
			{
				playerWon = false;	
			}
		}
		return playerWon;
	}
	
	public void SkipPressed(){
		foreach(Transform child in piecesContainer){
			// A piece snapped to its own finalPosition is at distance zero, so each piece locks
			// and plays the lock sound.
			child.gameObject.GetComponent<MirrorPieceVariables>().SnapToPosition(child.gameObject.GetComponent<MirrorPieceVariables>().finalPosition);
			child.gameObject.GetComponent<MirrorPieceVariables>().StopAnimation();
		}
		
		minigameFinished = true;
		FinishLevel();
	}
	
	private bool PieceIsOnTable(){
		
		if(tableRef.renderer.bounds.Contains(currentPiece.transform.position)){
			currentPiece.GetComponent<MirrorPieceVariables>().isOnTable = true;	
			return true;
		}
		
		currentPiece.GetComponent<MirrorPieceVariables>().isOnTable = false;
		return false;
	}
	
	
	private bool PieceIsOnMirror(){
		
		if(mirrorRef.renderer.bounds.Contains(currentPiece.transform.position)){
			currentPiece.GetComponent<MirrorPieceVariables>().isOnMirror = true;	
			return true;
		}
		
		currentPiece.GetComponent<MirrorPieceVariables>().isOnMirror = false;
		return false;
	}
	
	private bool PieceIsOnGUI(){
		
		
		if(guiBlockerRef.renderer.bounds.Contains(currentPiece.transform.position))
		{
			return true;	
		}
		return false;
	}
	
	
	private void dragPuzzlePiece(){
		currentPiece.transform.position = GetDraggedToPosition();
	}
	
	
	public void FinishLevel () {
		
		Debug.Log("minigame finished");
		
		// Same ending as the shoes game, except the extras path passes 5 to DelayMinigame.
		if(GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras == false)
		{
				GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
		} else {
			GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras = false;
			GameObject.Find("Main Camera").GetComponent<DelayForMinigameInExtras>().DelayMinigame(5);
		}
	}
	
	
	private Vector3 GetDraggedToPosition(){
		
		// Keeps the picked piece's screen depth, so the cursor maps onto the plane the piece
		// started in; the offset keeps the grab point under the cursor.
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		var curPosition = Camera.main.ScreenToWorldPoint(position) + offset;
		return curPosition;
		
	}
	
	public GameObject PieceClicked(Vector3 pos) {
  	var ray = Camera.main.ScreenPointToRay(pos);
	RaycastHit hit;
  	if(Physics.Raycast(ray, out hit) && hit.transform.gameObject.name.Contains("Piece")){
		
    // The collider sits two levels below the piece, so the grandparent is returned, and Update
    // treats that object as the piece.
    return hit.transform.parent.parent.gameObject;
  }
  return null;
}
	
}
