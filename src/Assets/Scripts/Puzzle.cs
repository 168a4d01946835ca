/*
 * Holds an XML-attributed jigsaw model: each Piece keeps a correct and a current position and
 * rotation, and Puzzle finds pieces by name to decide drags, rotations, snapping and completion. A
 * piece is in place when x and y are within margin (0.3) of its correct position and every angle
 * is within 0.5 degrees; z position is not compared. Callers pass the object's transform values,
 * which the model stores as current values. isPuzzleFinished checks every piece that is part of
 * the puzzle, and a piece with isMovingWhenCorrect false locks once it is correct.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;

public class Piece
{
    [XmlAttribute("NAME")]
	public string pieceName=string.Empty;
    
    [XmlAttribute("Correct_Position")] 
    public Vector3 correct_position;
    
    [XmlAttribute("Correct_Rotation")] 
    public Vector3 correct_rotation;
    
    [XmlAttribute("Current_Position")] 
    public Vector3 current_position;
    
    [XmlAttribute("Current_Rotation")] 
    public Vector3 current_rotation;
    
    [XmlAttribute("Verifier")] 
    private bool correct;
    
    [XmlAttribute("isPartOfPuzzle")]
    public bool isPartOfPuzzle=true;
    public bool isMovingWhenCorrect=true;
    
    
	/// <summary>
	/// Starts the piece at its correct place and rotation, but correct stays false until isCorrect
	/// is called.
	/// </summary>
	public Piece(Vector3 new_correct_position, Vector3 new_correct_rotation, string name, bool isPuzzlePart, bool new_isMovingWhenCorrect)
	{
        current_position = new_correct_position;
        current_rotation = new_correct_rotation;
        correct_position = new_correct_position;
        correct_rotation = new_correct_rotation;
		
		pieceName = name;
        correct = false;
		isMovingWhenCorrect = new_isMovingWhenCorrect;
	isPartOfPuzzle = isPuzzlePart;
	}
	
	/// <summary>
	/// Parameterless constructor, as XmlSerializer requires.
	/// </summary>
	public Piece()
	{
	}    
    
    /// <summary>
    /// Also copies the correct values into the current ones, so the model treats the piece as
    /// placed. snapValue only offsets the returned z: a correct position (1,2,0) with snapValue 0.1
    /// returns (1,2,0.1).
    /// </summary>
    public Vector3 getSnapPosition(float snapValue)
    {

    	current_position = correct_position;
    	current_rotation = correct_rotation;
    	
    	return new Vector3(correct_position.x, correct_position.y,correct_position.z+ snapValue);
    }
    
    /// <summary>
    /// Both x and y must differ by strictly less than margin; with margin 0.3, an x that is 0.3 off
    /// fails.
    /// </summary>
    public bool isInCorrectPosition(Vector3 new_position, float margin)
    {
        if (Mathf.Abs(correct_position.x - new_position.x) < margin &&
            Mathf.Abs(correct_position.y - new_position.y) < margin)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Compares raw angles with a fixed 0.5 tolerance and no wrap-around, so 359.8 against 0 fails
    /// here. snapToAngle handles this by storing the exact correct angle.
    /// </summary>
    public bool isInCorrectRotation(Vector3 new_rotation)
    {

        if (Mathf.Abs(new_rotation.x - correct_rotation.x) < .5f &&
           Mathf.Abs(new_rotation.y - correct_rotation.y) < .5f &&
           Mathf.Abs(new_rotation.z - correct_rotation.z) < .5f)      
        { 
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// The result comes from the stored current values through isCorrect, which also refreshes
    /// correct. A piece is refused only when isMovingWhenCorrect is false and it is correct.
    /// </summary>
    public bool isMovable(Vector3 new_rotation, Vector3 new_position, float margin)
    {
        isCorrect(margin);
        if(isMovingWhenCorrect)
        {
        	return true;
        }
        else
        {
        	return !correct;
        }
    }

	/// <summary>
	/// Recomputes and stores correct from the current values, so these must be updated first by a
	/// move, a rotation or setCurrentPiecePositionAndRotation.
	/// </summary>
	public bool isCorrect(float margin)
	{
        if (isInCorrectPosition(current_position, margin) &&
		isInCorrectRotation(current_rotation))
        {
            correct = true;
        }
        else
        {
            correct = false;
        }    
        return correct;
	}
       
    
}

public class Puzzle
{
	[XmlArrayAttribute("Pieces")]
	[XmlArrayItem("Piece")]
	public List<Piece> pieces=new List<Piece>();

	/// <summary>
	/// Tolerance for x and y position; the rotation tolerance is fixed at 0.5 inside Piece.
	/// </summary>
	private float margin=0.3f;
	private bool allowRotation =true;
	private bool allowDrag =true;
	/// <summary>
	/// Axis that rotatePiece turns: "x", "y", or any other value, which means z.
	/// </summary>
	private string axe ="z";

	public Puzzle( string new_axe ) {
		pieces = new List<Piece>();
		axe = new_axe;
	}

	public void addPiece(Piece piece) {
		pieces.Add(piece);
	}

	public bool canDragPiece(string name, Vector3 current_position, Vector3 current_rotation) {
		if (!allowDrag) return false;
		else return isCurrentPieceMovable(name, current_rotation, current_position);
	}

	public bool canRotatePiece(string name, Vector3 current_position, Vector3 current_rotation) {
		if (!allowRotation) return false;
		else return isCurrentPieceMovable(name, current_rotation, current_position);
	}

	/// <summary>
	/// Updates every piece with that name, not only the first; an unknown name changes nothing.
	/// </summary>
	public void setCurrentPiecePositionAndRotation(string name, Vector3 position, Vector3 rotation) {

			for (int i = 0; i < pieces.Count; ++i) {
				if (pieces[i].pieceName == name) {
					pieces[i].current_position = position;
					pieces[i].current_rotation = rotation;
				}
			}
		}

	/// <summary>
	/// Shifts the result by at most one turn: 350+20 gives 10, 10-20 gives 350, and degrees 0 turns
	/// -30 into 330. A value further out is shifted only once, so 800 gives 440.
	/// </summary>
	private float increaseAngle(float degrees, float angle) {
		angle = angle+degrees;
		if (angle > 359.999f) {
			angle = angle - 360;
		}
		if (angle < 0) {
			angle = angle + 360;
		}
		return angle;
	}


	/// <summary>
	/// Pieces outside the puzzle are always movable, and an unknown name returns false. Rotation
	/// comes before position here, and canDragPiece and canRotatePiece pass them in that order.
	/// </summary>
	public bool isCurrentPieceMovable(string name, Vector3 current_rotation, Vector3 current_position)
	{
		for (int i = 0; i < pieces.Count; ++i) {
			if (pieces[i].pieceName == name) {
				if(!pieces[i].isPartOfPuzzle)
				{
					return true;
				}
				return pieces[i].isMovable(current_rotation, current_position, margin);
			}
		}
		return false;
	}

	/// <summary>
	/// An empty puzzle counts as finished. isCorrect runs on each piece visited, including pieces
	/// outside the puzzle, until the first puzzle piece that is out of place.
	/// </summary>
	public bool isPuzzleFinished()
	{
		for (int i = 0; i < pieces.Count; ++i) {
			if(!pieces[i].isCorrect(margin) && pieces[i].isPartOfPuzzle)
			{
				return false;
			}
			
		}
		return true;
	}

	// Turns the piece by degrees on the puzzle's axe, if it may be rotated; the model keeps the new rotation.
	public bool rotatePiece(int degrees, string name, Vector3 current_rotation, Vector3 current_position, out Vector3 result_rotation) {
		result_rotation = current_rotation;
		if (degrees == 0 || !canRotatePiece(name, current_position, current_rotation)) return false;

		for (int i = 0; i < pieces.Count; ++i) {
			if (pieces[i].pieceName == name) {
				// With axe "z", a current z of 350 and degrees 15, the new z is 5; snapping then
				// replaces it only if it is within 0.5 degrees of the correct angle.
				if (axe == "x") result_rotation.x = increaseAngle(degrees, current_rotation.x);
				else if (axe == "y") result_rotation.y = increaseAngle(degrees, current_rotation.y);
				else result_rotation.z = increaseAngle(degrees, current_rotation.z);

				result_rotation = snapToRotation(result_rotation, pieces[i].correct_rotation);
				pieces[i].current_rotation = result_rotation;
				return true;
			}
		}
		return false;
	}

	// Drags the piece to new_position; unless ignorePosition (a drag already going on), only a movable piece moves.
	public bool movePiece(Vector3 new_position, string name, Vector3 current_rotation, Vector3 current_position, out Vector3 result_position, bool ignorePosition) {
		result_position = current_position;
		// ignorePosition skips the movability check; the piece's current_position is still updated
		// when the name is found.
		if (!ignorePosition && !canDragPiece(name, current_position, current_rotation)) return false;

		for (int i = 0; i < pieces.Count; ++i) {
			if (pieces[i].pieceName == name) {
				pieces[i].current_position = new_position;
				result_position = new_position;
				return true;
			}
		}
		return false;
	}

	// A piece dropped within margin of its place, with the right rotation, snaps into its place.
	public bool isCorrectPosition(string name, out Vector3 final_position) {
		// Stays zero for an unknown name, and is the stored current position when the piece is not
		// in place.
		final_position = Vector3.zero;
		for (int i = 0; i < pieces.Count; ++i) {
			if (pieces[i].pieceName == name) {
				final_position = pieces[i].current_position;
				if (pieces[i].isInCorrectPosition(pieces[i].current_position, margin) && pieces[i].isInCorrectRotation(pieces[i].current_rotation)) {
					// Returns the exact correct position and also copies the correct values into
					// the current ones.
					final_position = pieces[i].getSnapPosition(0);
					return true;
				}
				return false;
			}
		}
		return false;
	}

	// Angles that are the correct ones up to rounding (or a whole turn) become exactly the correct ones.
	private Vector3 snapToRotation(Vector3 rotation, Vector3 correct_rotation) {
		rotation.x = snapToAngle(rotation.x, correct_rotation.x);
		rotation.y = snapToAngle(rotation.y, correct_rotation.y);
		rotation.z = snapToAngle(rotation.z, correct_rotation.z);
		return rotation;
	}

	/// <summary>
	/// Both angles are normalized first. So 359.8 against 0 gives a difference of 359.8 and snaps
	/// to 0, 10.3 against 10 snaps to 10, and 11 against 10 stays 11.
	/// </summary>
	private float snapToAngle(float angle, float correct_angle) {
		float difference = Mathf.Abs(increaseAngle(0, angle) - increaseAngle(0, correct_angle));
		if (difference < 0.5f || difference > 359.5f) return correct_angle;
		return angle;
	}
	
}
