/*
 * Each frame, enables the UserPenaltyScript and QuestObjectsCustomCursor components on "Main
 * Camera" in gameplay scenes and disables them in all other scenes.
 */
using UnityEngine;

public class ProjectScriptsManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The test is case-sensitive. For example, "C00L01" enables both components, while
        // "CP00L00_cutscene_10" and "MiniGame_00" disable them. The camera is looked up again
        // every frame.
        if (Application.loadedLevelName.StartsWith("C") && !Application.loadedLevelName.Contains("cutscene"))
        {

            GameObject.Find("Main Camera").GetComponent<UserPenaltyScript>().enabled = true;
            GameObject.Find("Main Camera").GetComponent<QuestObjectsCustomCursor>().enabled = true;
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<UserPenaltyScript>().enabled = false;
            GameObject.Find("Main Camera").GetComponent<QuestObjectsCustomCursor>().enabled = false;
        }
	}
}
