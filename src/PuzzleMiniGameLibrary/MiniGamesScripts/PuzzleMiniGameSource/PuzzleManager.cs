/*
 * Runs a drag-and-rotate puzzle mini-game in a Unity scene. On start it reads the settings for the
 * loaded level, registers every active object whose name begins with "minigame_obj" as a piece of
 * a Puzzle model, and scatters the pieces over numbered "place" objects with random turns. Each
 * frame, mouse input picks, drags, drops or rotates a piece, and each move or turn is checked
 * against and recorded in the Puzzle, which decides whether a piece sits correctly and whether the
 * puzzle is finished. Once finished, it plays the completion sound and animation and, 59 frames
 * later, asks the open-world manager for the closing dialogue. setDetails must run before the
 * Puzzle is built, because the Puzzle takes axe.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PuzzleManager : MonoBehaviour
{
	/// <summary>
	/// Slot numbers, kept as strings, already given to a piece while scrambling, so that no two
	/// pieces land on the same place object; the list is never cleared.
	/// </summary>
	private List<string> reservedPlaces = new List<string>();
	/// <summary>
	/// Piece picked on left-button press; it is set back to null on release.
	/// </summary>
	private GameObject currentHit = null;
	public Puzzle puzzle = null;
	/// <summary>
	/// Screen point of the picked piece; only its z (depth) is reused while dragging.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World offset from the cursor to the piece at press time, so the grab point stays under the
	/// cursor during the drag.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Becomes true once a drag moves the piece by more than 0.01 in x or y; a release without it
	/// counts as a tap and rotates the piece.
	/// </summary>
	private bool draged = false;
	/// <summary>
	/// Once true, Update stops handling piece input and no longer calls the finish functions.
	/// </summary>
	public bool declareFinished = false;
	/// <summary>
	/// Count of active objects whose name begins with "place"; slot numbers are drawn from 1 to
	/// this value.
	/// </summary>
	private int placeCounter = 0;
    public bool isTimeStopped=false;
    private SoundHandler mySoundHandler=new SoundHandler();
    private bool allowRotation=true;
	/// <summary>
	/// Number of steps rotate takes; each step adds 1/rotationAnimation of the whole turn.
	/// </summary>
	private int rotationAnimation=2;
	/// <summary>
	/// Compared against "x", "y" and "z" to pick the rotation axis; any other value skips rotation
	/// in rotateScrambleObject.
	/// </summary>
	private string axe;
	private int degrees;
    private bool allowPieceActionWhenIsCorrect;
    private bool allowDrag=true;
    /// <summary>
    /// Set when the first drag on a press is accepted; continued dragging and the correct-placement
    /// sound both require it.
    /// </summary>
    private bool wasDragAproved;
    public bool isFinished = false;
	/// <summary>
	/// True while the dragged piece is pulled 0.4 toward the camera in z; release pushes it back by
	/// the same amount.
	/// </summary>
	private bool isObjectInFront = false;
	/// <summary>
	/// Set by rotateX when its animation ends so that the next Update re-checks whether the puzzle
	/// is finished.
	/// </summary>
	private bool verification = false;
	/// <summary>
	/// Names of pieces still animating; a further rotation of the same name is refused until it is
	/// removed.
	/// </summary>
	private List<string> myRotatingObjects = new List<string>();
    /// <summary>
    /// Stays 0 until the finish functions run, then counts frames; the dialogue is requested when
    /// it reaches 60.
    /// </summary>
    private int callGameManagerTime;
    /// <summary>
    /// Base render queue for pieces: a picked piece gets queuNo+1 and a correctly placed one
    /// queuNo-1; -1 leaves render queues untouched.
    /// </summary>
    private int queuNo=2;
    /// <summary>
    /// Keeps the picked sound to once per press; reset on release.
    /// </summary>
    private bool pickSoundPlayed;

	/// <summary>
	/// Order matters: FinishedAnimation is added before startAnimation can look for it, setDetails
	/// fills axe before the Puzzle is built, and pieces and places are counted before they are
	/// compared.
	/// </summary>
	void Start() 
	{

        gameObject.AddComponent<FinishedAnimation>();
        gameObject.GetComponent<FinishedAnimation>().enabled = true;
		setDetails ();
		puzzle = new Puzzle (axe);
		parseRoomObjects();
		countPlaces ();
        // With fewer places than pieces, fakes included, myRandomizePosition could never find a
        // free slot for the last pieces, so scrambling is skipped and the game is marked finished
        // at once.
        if (placeCounter < puzzle.pieces.Count && allowDrag)
        {
            declareFinished = true;
            isFinished = true;
        }
        else
        {
            scramblePuzzle();
        }

        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound(PuzzleMiniGameValues.getSoundHandler(Application.loadedLevelName).backgroundMusic, true, 1.0f, true);
        OpenWorldGameManager.ContinueTransition();
	}

	/// <summary>
	/// Every setting is looked up by the loaded level name, and loadMinigames runs before any
	/// getter.
	/// </summary>
	private void setDetails()
	{
        if (Application.loadedLevelName == "MiniGame_01")
        {
            queuNo = -1;
        }
        PuzzleMiniGameValues.loadMinigames ();
        allowRotation = PuzzleMiniGameValues.getRotationPermisions(Application.loadedLevelName);
        allowDrag = PuzzleMiniGameValues.getDragPermisions(Application.loadedLevelName);
		degrees = PuzzleMiniGameValues.getDegrees (Application.loadedLevelName);
		axe = PuzzleMiniGameValues.getAxe (Application.loadedLevelName);
		allowPieceActionWhenIsCorrect = PuzzleMiniGameValues.getAllowActionWhenCorrect (Application.loadedLevelName);
		mySoundHandler = PuzzleMiniGameValues.getSoundHandler (Application.loadedLevelName);
        rotationAnimation = PuzzleMiniGameValues.getRotationAnimation(Application.loadedLevelName);
    
	}

	private void parseRoomObjects()
	{
		// FindObjectsOfType returns only active objects, and IndexOf == 0 means the name must
		// begin with the pattern rather than merely contain it.
		foreach (GameObject puzzlePiece in FindObjectsOfType(typeof(GameObject)) as GameObject[])
		{
			string pattern = "minigame_obj";
            int pos = puzzlePiece.name.IndexOf(pattern);
			if (pos == 0)
			{
				addPieceToPuzzle(puzzlePiece);
			}
		}
	}

	/// <summary>
	/// Each Piece receives the position and angles the object has in the scene before scrambling.
	/// </summary>
	private void addPieceToPuzzle(GameObject puzzlePiece)
	{
        if (queuNo > -1)
        {
            puzzlePiece.renderer.material.renderQueue = queuNo;
        }
        // Names containing "_fake_" pass false as the fourth Piece argument; all others pass true.
        if ((puzzlePiece.name.Contains("_fake_")))
		{
			puzzle.addPiece(new Piece(puzzlePiece.transform.position, puzzlePiece.transform.eulerAngles, puzzlePiece.name, false, allowPieceActionWhenIsCorrect));
		}
		else
		{
			puzzle.addPiece(new Piece(puzzlePiece.transform.position, puzzlePiece.transform.eulerAngles, puzzlePiece.name, true, allowPieceActionWhenIsCorrect));
		}
	}

    /// <summary>
    /// Moves every active piece 300 units along z.
    /// </summary>
    private void hidePieces()
    {
        foreach (GameObject puzzlePiece in FindObjectsOfType(typeof(GameObject)) as GameObject[])
        {
            string pattern = "minigame_obj";
            int pos = puzzlePiece.name.IndexOf(pattern);
            if (pos == 0)
            {
                puzzlePiece.transform.position += new Vector3(0, 0, 300);
            }
        }
    }

	/// <summary>
	/// Pieces are hidden only when the level names a finished-animation function and
	/// declareFinished is still false; Update calls this before setting declareFinished, so the
	/// check passes there. Setting callGameManagerTime to 1 starts the frame countdown.
	/// </summary>
	public void callGameManagerFinishedFunctions()
	{
        if (PuzzleMiniGameValues.getFinishedAnimationFunctionName(Application.loadedLevelName) != string.Empty&&!declareFinished)
        {
            
            hidePieces();
        }
        startAnimation();
		callGameManagerTime = 1;
	}

    void Update()
    {
        // The counter climbs by one per frame and never resets, so 60 is reached once, 59 frames
        // after the finish, and the dialogue is requested only then.
        if (callGameManagerTime > 0)
        {
            callGameManagerTime++;

            
        }
        if (callGameManagerTime == 60)
        {
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
        }
        if (verification)
        {
            verification = false;
            isFinished = puzzle.isPuzzleFinished();
        }
        if (Input.GetMouseButton(1))
        {
            isValidPosition(Input.mousePosition);
        }
        // Piece input is handled only with fewer than two touches, before the finish is declared
        // and while time is not stopped; on the frame isFinished turns true the finish functions
        // run and declareFinished blocks a repeat.
        if (!declareFinished&& Input.touchCount < 2)
        {
            if (!isFinished)
            {
                if(!isTimeStopped)
                {
                    ObjectRotation();
                    ObjectSelect();
                }
            }
            else
            {
                callGameManagerFinishedFunctions();
                declareFinished = true;
            }
        }

     	
    }

	private void startAnimation()
	{
        // isAnimationLoaded keeps the completion sound and animation from starting twice.
        if (!gameObject.GetComponent<FinishedAnimation>().isAnimationLoaded)
        {
            GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(PuzzleMiniGameValues.getCompleteSound(Application.loadedLevelName), 1, false);
            Debug.Log("Starting finished animation!!");
            gameObject.GetComponent<FinishedAnimation>().runAnimation(PuzzleMiniGameValues.getFinishedAnimationFunctionName(Application.loadedLevelName));
        }
	}

    /// <summary>
    /// myRandomizePosition looks places up as "place1" to "placeN", so the counted objects need to
    /// be numbered from 1 without gaps.
    /// </summary>
    private void countPlaces()
    {
        foreach (GameObject puzzlePiece in FindObjectsOfType(typeof(GameObject)) as GameObject[])
        {
            string pattern = "place";
            int pos = puzzlePiece.name.IndexOf(pattern);
            if (pos == 0)
            {
                placeCounter++;

            }
        }
    }

    /// <summary>
    /// Draws slot numbers until one not yet reserved comes up; with the int overload of
    /// Random.Range the upper bound is exclusive, so placeCounter 4 yields 1 to 4.
    /// </summary>
    private void myRandomizePosition(GameObject obiect)
    {
        bool randomize = false;
        while (!randomize)
        {
            int nexPlace = UnityEngine.Random.Range(1, placeCounter + 1);

            int i = 0;
            bool contained = false;

            while (i < reservedPlaces.Count && !contained)
            {
                if (reservedPlaces[i] == nexPlace.ToString())
                {
                    contained = true;
                }
                else
                {
                    i++;
                }
            }
            if (!contained)
            {
                randomize = true;
                float ndx = nexPlace;
                // The slot's z is pulled toward the camera by slot/800 (slot 4 gives 0.005), which
                // gives each slot a different depth, and the point is then nudged inward if it
                // lies near the screen edge.
                obiect.transform.position = isValidGeneratedPosition(GameObject.Find("place" + nexPlace.ToString()).transform.position-new Vector3(0,0,ndx/800));
                reservedPlaces.Add(nexPlace.ToString());
            }
        }
    }

    private void rotateScrambleObject(GameObject obiect)
    {
        if (allowRotation)
        {
            // Random.Range(1, 4) with ints returns 1, 2 or 3, so with degrees 90 the piece is
            // turned 90, 180 or 270, never 0.
            int rnd = Mathf.RoundToInt(UnityEngine.Random.Range(1, 4));
            if(axe=="x")
            {
                obiect.transform.Rotate((rnd * degrees),0,0);
            }
            if(axe=="y")
            {
                obiect.transform.Rotate(0, (rnd * degrees), 0);
            }
            if(axe=="z")
            {
                obiect.transform.Rotate(0, 0, (rnd * degrees));
            }
        }
    }

    private void ObjectRotation()
    {
		// A right-click rotates the piece under the cursor, but only inside the area
		// isValidPosition accepts.
		if (Input.GetMouseButtonDown(1))
        {

			GameObject hitObject = getHitObject(Input.mousePosition);
			if(hitObject != null && isValidPosition(Input.mousePosition))
			{
				rotatePuzzlePiece(hitObject);
            }
            
        }
    }

    /// <summary>
    /// Returns one animation step along axe; when the final angle is smaller, 360 is added so the
    /// turn always runs in the positive direction, e.g. y from 270 to 0 gives 90, and with
    /// rotationAnimation 2 a step of 45.
    /// </summary>
    public Vector3 getIntermidiateStep(Vector3 initialRotation, Vector3 finalRotation)
    {
        if (axe == "x")
        {
            if (finalRotation.x < initialRotation.x)
            {
                return new Vector3((360 + (finalRotation.x - initialRotation.x)), 0, 0)/rotationAnimation;
            }
            else
            {
                return new Vector3((finalRotation.x - initialRotation.x), 0, 0)/rotationAnimation;
            }
        }
        else if (axe == "y")
        {
            if (finalRotation.y < initialRotation.y)
            {
                return new Vector3(0, (360 + (finalRotation.y - initialRotation.y)), 0 )/rotationAnimation;
            }
            else
            {
                return new Vector3(0, (finalRotation.y - initialRotation.y), 0 )/rotationAnimation;
            }
        }
        else if (axe == "z")
        {
            if (finalRotation.z < initialRotation.z)
            {
                return new Vector3(0, 0, (360 + (finalRotation.z - initialRotation.z)))/rotationAnimation;
            }
            else
            {
                return new Vector3(0, 0, (finalRotation.z - initialRotation.z))/rotationAnimation;
            }
        }

        // For any other axe value the whole difference, initial minus final, is divided into
        // steps.
        return (initialRotation - finalRotation)/rotationAnimation;
    }


	private bool isObjectRotating(string name)
	{
		for (int i = 0 ; i < myRotatingObjects.Count ; i++)
		{
			if(name==myRotatingObjects[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Adds the name first so overlapping rotations are refused, applies the step rotationAnimation
	/// times at 0.05 s intervals, and waits one more interval before releasing the name. Unlike
	/// rotateX it neither records angles in the puzzle nor sets verification.
	/// </summary>
	IEnumerator rotate(GameObject piece,Vector3 initialRotation, Vector3 finalRotation) 
	{
		myRotatingObjects.Add(piece.name);
        mySoundHandler.playRotate();
		Vector3 intermidiateStep = getIntermidiateStep (initialRotation, finalRotation);

		for (int i = 0 ; i < rotationAnimation ; i++)
		{
			piece.transform.eulerAngles = piece.transform.eulerAngles + intermidiateStep;
			yield return new WaitForSeconds(0.05f);
		}

		yield return new WaitForSeconds(0.05f);
		myRotatingObjects.Remove(piece.name);
	}

	/// <summary>
	/// Snaps values within 5 of 0, 90, 180 or 270 to that value, e.g. 88 becomes 90 and 3 becomes
	/// 0; all other values come back unchanged.
	/// </summary>
	private int arround(int number)
	{
		if(number<5 && number>-5)
		{
			return 0;
		}
		if(number>355 && number<-5)
		{
			return 0;
		}
		if(number<95 && number>85)
		{
			return 90;
		}
		if(number<185 && number>175)
		{
			return 180;
		}
		if(number<275 && number>265)
		{
			return 270;
		}
		return number;
	}

	/// <summary>
	/// Turns the piece -90 about local x, records those angles in the puzzle and turns it back, so
	/// the model holds the target before any animation. It then applies 25 steps of -3.6 (90 in
	/// all), each wait being so short that a step lasts about one frame, records the real angles,
	/// and sets verification.
	/// </summary>
	IEnumerator rotateX(GameObject piece) 
	{
		myRotatingObjects.Add (piece.name);
        mySoundHandler.playRotate();
		piece.transform.Rotate(-90f, 0, 0);
        puzzle.setCurrentPiecePositionAndRotation(piece.name, piece.transform.position, piece.transform.eulerAngles);
		piece.transform.Rotate(90f, 0, 0);
		yield return new WaitForSeconds(0.01f);
		for (int i = 0 ; i < 25 ; i++)
		{
				yield return new WaitForSeconds(0.0000015f);
				piece.transform.Rotate(-3.6f, 0, 0);
		}

		myRotatingObjects.Remove(piece.name);
		verification = true;
        puzzle.setCurrentPiecePositionAndRotation(piece.name, piece.transform.position, piece.transform.eulerAngles);

	}

    /// <summary>
    /// The piece is turned only if it is not already animating and puzzle.rotatePiece accepts a
    /// turn by degrees, giving the target angles in resultRotation. Other effect sounds are stopped
    /// first, and the x axis uses rotateX, which ignores resultRotation.
    /// </summary>
    private void rotatePuzzlePiece(GameObject piece)
    {

    	Vector3 initialRotatation = piece.transform.eulerAngles;
		Vector3 resultRotation;


		if (piece != null && !isObjectRotating(piece.name) && puzzle.rotatePiece (degrees, piece.name, piece.transform.eulerAngles, piece.transform.position, out resultRotation))
		{
            GameObject.Find("Main Camera").GetComponent<SoundManager>().stopFxSounds();
            GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(PuzzleMiniGameValues.getSoundHandler(Application.loadedLevelName).soundRotate, 1, false);
            if( axe != "x")
            {
			    StartCoroutine(rotate (piece ,initialRotatation,resultRotation ));
            }
            else
            {
                StartCoroutine(rotateX(piece));
            }
		}
    }

    /// <summary>
    /// After moving and turning, each piece's scrambled position and angles are stored in the
    /// puzzle as its current state.
    /// </summary>
    private void scramblePuzzle()
    {
        foreach (GameObject puzzlePiece in FindObjectsOfType(typeof(GameObject)) as GameObject[])
        {

            string pattern = "minigame_obj";
            int pos = puzzlePiece.name.IndexOf(pattern);

            if (pos == 0)
            {
                if (allowDrag)
                {
                    myRandomizePosition(puzzlePiece);
                }
                if (allowRotation)
                {
                    rotateScrambleObject(puzzlePiece);
                }
				puzzle.setCurrentPiecePositionAndRotation(puzzlePiece.name, puzzlePiece.transform.position, puzzlePiece.transform.eulerAngles);

            }
        }
    }

    /// <summary>
    /// Casts from Camera.main, so pieces need colliders; only a first hit whose name contains
    /// "minigame_obj" is returned, which is looser than the starts-with test used by the scans.
    /// </summary>
    public GameObject getHitObject(Vector3 pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
        if (Physics.Raycast(ray, out hit) && hit.transform.gameObject.name.Contains("minigame_obj"))
        {
            return hit.transform.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Keeps the depth from the press and adds the grab offset to the cursor's world point.
    /// </summary>
    private Vector3 getDraggedToPosition()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        return curPosition;
    }

    /// <summary>
    /// Only x and y are compared, within 0.01, so the 0.4 z lift of a dragged piece does not count
    /// as movement.
    /// </summary>
    private bool areVectorsAlmoustEqual(Vector3 vector1 , Vector3 vector2)
    {
        if(Mathf.Abs(vector1.x-vector2.x)>0.01f)
        {
            return false;
        }
        if(Mathf.Abs(vector1.y-vector2.y)>0.01f)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Pixel margins: 18 on the left, right and top, while the lowest 18.5% of the screen is
    /// excluded; on a 1080-pixel-high screen y must lie between 199.8 and 1062.
    /// </summary>
    public bool isValidPosition(Vector3 myPosition)
    {
        if(myPosition.x<18)
        {
            return false;
        }
        if(myPosition.x>Screen.width-18)
        {
            return false;
        }
        if(myPosition.y<Screen.height*0.185f)
        {
            return false;
        }
        if(myPosition.y>Screen.height-18)
        {
            return false;
        }

       

        return true;
    }

    /// <summary>
    /// Returns a position, not a bool: a point within 40 pixels of a screen edge is moved 5 world
    /// units inward on that axis, once per edge and without re-checking.
    /// </summary>
    public Vector3 isValidGeneratedPosition(Vector3 pos)
    {
        Vector3 toReturn = pos;
        Vector3 screenPosition = GameObject.Find("Main Camera").camera.WorldToScreenPoint(pos);
        if(screenPosition.x<40)
        {
            toReturn.x += 5;
        }
        if (screenPosition.x > Screen.width - 40)
        {
            toReturn.x -= 5;
        }
        if (screenPosition.y < 40)
        {
            toReturn.y += 5;
        }
        if (screenPosition.y > Screen.height - 40)
        {
            toReturn.y -= 5;
        }
        return toReturn;

    }

    /// <summary>
    /// Any on-screen target is accepted. From an off-screen point, a move is accepted only if one
    /// screen coordinate changes by less than 0.3 pixels and the other heads back toward the
    /// screen, e.g. from x -20 to x -10 at the same y.
    /// </summary>
    public bool isValidMoveTo(Vector3 from, Vector3 go)
    {
        Vector3 targetPosition = Camera.main.WorldToScreenPoint(go);
        Vector3 currentPoisition = Camera.main.WorldToScreenPoint(from);
        if (targetPosition.x > 0 && targetPosition.x < Screen.width && targetPosition.y > 0 && targetPosition.y < Screen.height)
        {
            return true;
        }
            if (Mathf.Abs(currentPoisition.y - targetPosition.y) < 0.3)
        {
            if (currentPoisition.x < 0 && targetPosition.x > currentPoisition.x)
            {
                return true;
            }
            if (currentPoisition.x > Screen.width && targetPosition.x < currentPoisition.x)
            {
                return true;
            }
        }
        if (Mathf.Abs(currentPoisition.x - targetPosition.x) < 0.3)
        {
            if (currentPoisition.y < 0 && targetPosition.y > currentPoisition.y)
            {
                return true;
            }
            if (currentPoisition.y > Screen.height && targetPosition.y < currentPoisition.y)
            {
                return true;
            }
        }
        return false;
    }
    

    /// <summary>
    /// On the first press ignorePosition is false, so canDragPiece must allow it; continued drags
    /// pass true and skip that check. movePiece may replace curPosition through its out argument,
    /// and isValidMoveTo must also accept the move. The piece is then set 0.4 toward the camera,
    /// and true means it was moved.
    /// </summary>
    private bool dragPuzzlePiece(GameObject puzzlePiece, bool ignorePosition)
    {
        if (allowDrag)
        {
            Vector3 initialPosition = puzzlePiece.transform.position;
            Vector3 curPosition = getDraggedToPosition();
            if (puzzle.canDragPiece(puzzlePiece.name, puzzlePiece.transform.position, puzzlePiece.transform.eulerAngles) || ignorePosition)
            {          
                if (puzzle.movePiece(curPosition, puzzlePiece.name, puzzlePiece.transform.eulerAngles, puzzlePiece.transform.position, out curPosition, ignorePosition) && isValidMoveTo(puzzlePiece.transform.position,curPosition))
                {
                    if(!pickSoundPlayed)
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(PuzzleMiniGameValues.getSoundHandler(Application.loadedLevelName).soundPicked, 1, false);
                        pickSoundPlayed = true;
                    }
                    if (!isObjectInFront)
                    {
                        puzzlePiece.transform.position = curPosition + new Vector3(0, 0, -0.4f);
                    }
                    else
                    {
                        puzzlePiece.transform.position = curPosition + new Vector3(0, 0, -0.4f);
                    }
                    isObjectInFront = true;


                    if (!areVectorsAlmoustEqual(initialPosition, curPosition))
                    {
                        draged = true;
                    }
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Press picks the piece, stores depth and offset, tries the first drag and raises the render
    /// queue if it is accepted; holding continues the drag only while approved and inside the valid
    /// area.
    /// </summary>
    private void ObjectSelect()
    {
        if (Input.GetMouseButtonDown(0))
        {

            currentHit = getHitObject(Input.mousePosition);
            if (currentHit != null)
            {
                draged = false;
                screenPoint = Camera.main.WorldToScreenPoint(currentHit.transform.position);
                offset = currentHit.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
                if (dragPuzzlePiece(currentHit, false))
                {
                    wasDragAproved = true;
                    if (queuNo > -1)
                    {
                        currentHit.renderer.material.renderQueue = queuNo+1;
                    }
                }
            }
        }
        if (Input.GetMouseButton(0) && currentHit != null && wasDragAproved && isValidPosition(Input.mousePosition))
        {
            dragPuzzlePiece(currentHit, true);
        }
        // On release the z lift is undone, a tap in the valid area rotates, and anything else
        // plays the dropped sound. If the puzzle reports a correct position, the piece snaps
        // there, and only an approved drag plays the correct sound and lowers the queue. Finally
        // the finish state is re-evaluated.
        if (Input.GetMouseButtonUp(0))
        {
            pickSoundPlayed = false;
            if (currentHit != null)
            {
                if (isObjectInFront)
                {
                    currentHit.transform.position = currentHit.transform.position + new Vector3(0, 0, 0.4f);
                    isObjectInFront = false;
                    GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(PuzzleMiniGameValues.getSoundHandler(Application.loadedLevelName).soundDropped, 1, false);
                    if (queuNo > -1)
                    {
                        currentHit.renderer.material.renderQueue = queuNo;
                    }
                }
                if ((!draged)&&isValidPosition(Input.mousePosition))
                {
                    rotatePuzzlePiece(currentHit);
                }
               
                else
                {
                    mySoundHandler.playDropped();
                }
                Vector3 finalPosition;
                if (allowDrag&&puzzle.isCorrectPosition(currentHit.name,out finalPosition))
                {
                    currentHit.transform.position = finalPosition;
                    if (wasDragAproved)
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().stopFxSounds();
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(PuzzleMiniGameValues.getCorrectSound(Application.loadedLevelName), 1, false);
                        if (queuNo > -1)
                        {
                            currentHit.renderer.material.renderQueue = queuNo - 1;
                        }
                    }
                }
                wasDragAproved = false;


                currentHit = null;
               
                isFinished = puzzle.isPuzzleFinished();
            }

            
        }
    }
    /// <summary>
    /// Like startAnimation, but it also stops other effects and sets isTimeStopped, which halts
    /// piece input in Update, and it does not check isAnimationLoaded.
    /// </summary>
    private void finishedAnimation()
    {
        GameObject.Find("Main Camera").GetComponent<SoundManager>().stopFxSounds();
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(PuzzleMiniGameValues.getCompleteSound(Application.loadedLevelName), 1, false);
        isTimeStopped = true;
        gameObject.GetComponent<FinishedAnimation>().runAnimation(PuzzleMiniGameValues.getFinishedAnimationFunctionName(Application.loadedLevelName));
    }

    /// <summary>
    /// Each of the 100 steps adds the object's starting x and y scale, so after n steps the scale
    /// is n+1 times the original in x and y (101 times at the end).
    /// </summary>
    IEnumerator myTestW()
    {
        GameObject cube = GameObject.Find("Cube");
        int counter = 100;
        float x = cube.transform.localScale.x;
        float y = cube.transform.localScale.y;
        for (int i = 0; i < counter; i++)
        {
            yield return new WaitForSeconds(0.005f);
            cube.transform.localScale += new Vector3(x,y,0);
        }
    }

	/// <summary>
	/// Once the finish is declared, an empty block is wrapped in GUISizer.BeginGUI and EndGUI each
	/// GUI pass.
	/// </summary>
	void OnGUI()
	{
		if (declareFinished)
		{
            GUISizer.BeginGUI();

            GUISizer.EndGUI();
		}
	}
}
