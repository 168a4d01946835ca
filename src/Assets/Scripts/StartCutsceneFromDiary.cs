/*
 * While the static startFromDiary flag is set, each frame calls LowerGUIPannelHolder on the
 * manager found by object name.
 */
using UnityEngine;

public class StartCutsceneFromDiary : MonoBehaviour {
    public static bool startFromDiary;
	public static string levelName = "MainMenu";
	void Start () {
	
	}
	
	void Update () {
	    if(startFromDiary)
        {
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().LowerGUIPannelHolder(); 
        }
	}
}
