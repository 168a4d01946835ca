/*
 * Every method here is empty, so the component does nothing.
 */
using UnityEngine;

public class PositionCameraMovementDetectors : MonoBehaviour
{
	void Start () 
	{
	}
	
	public static void resetInitStatus()
	{
	}

	void Update () 
	{
	}


	void PositionBorders()
	{ 



	}
}
