/*
 * Switches the hardware cursor between the interact and arrow shapes depending on what is under
 * the mouse. Each frame, it first acts on the flag left by the previous frame's raycast, then
 * raycasts from "Main Camera" through the mouse position to set the flag again, so cursor changes
 * lag the hover by one frame.
 */
using UnityEngine;

public class QuestObjectsCustomCursor : MonoBehaviour {
    private bool showQuestCursor;
    private bool normalCursor;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // On Hard difficulty the interact cursor is never shown. Otherwise the flag is consumed
        // here, and normalCursor records that the arrow must be restored on the first frame the
        // flag is not set again.
        if (showQuestCursor && OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting != (int)Difficulty.Hard)
        {
            showQuestCursor = false;
            normalCursor = true;
            HardwareCursorManager.SetCursorInteract();
        }

        else if (normalCursor )
        {
            HardwareCursorManager.SetCursorArrow();
            normalCursor = false;
        }



        //   ray to check collider
        Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);

        RaycastHit rcast;
        // If the ray hits nothing, showQuestCursor keeps its current value, which is false unless
        // Hard difficulty left it set.
        if (Physics.Raycast(ray, out rcast))
        {

            // Matching is by substring, so "clickMe_Object_Closed_x" and any name containing
            // "hitZoneTrunk" both count as a hover.
            if (rcast.transform.gameObject.name.Contains("clickMe_Object_Closed") || rcast.transform.gameObject.name.Contains("hitZoneTrunk"))
            {

                showQuestCursor = true;
            }
            else
            {
                showQuestCursor = false;

            }

        }

    }
}
