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
	
	public Piece()
	{
	}    
    
    public Vector3 getSnapPosition(float snapValue)
    {

    	current_position = correct_position;
    	current_rotation = correct_rotation;
    	
    	return new Vector3(correct_position.x, correct_position.y,correct_position.z+ snapValue);
    }
    
    public bool isInCorrectPosition(Vector3 new_position, float margin)
    {
        if (Mathf.Abs(correct_position.x - new_position.x) < margin &&
            Mathf.Abs(correct_position.y - new_position.y) < margin)
        {
            return true;
        }
        return false;
    }
    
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

	private float margin=0.3f;
	private bool allowRotation =true;
	private bool allowDrag =true;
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

	public void setCurrentPiecePositionAndRotation(string name, Vector3 position, Vector3 rotation) {

			for (int i = 0; i < pieces.Count; ++i) {
				if (pieces[i].pieceName == name) {
					pieces[i].current_position = position;
					pieces[i].current_rotation = rotation;
				}
			}
		}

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
	
}
