/*
 * On Hard difficulty, destroys every scene object whose name contains "Sparkle" or "_Special Obj".
 * This happens once each time a non-cutscene scene starting with "C0" is entered, and a scene
 * whose name contains "Mini" re-arms the removal.
 */
using UnityEngine;

public class RemoveObjectsBasedOnDifficulty : MonoBehaviour {

    public bool sparkleRemoved = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The flag is set even when the difficulty is not Hard, so the check runs once per arming.
        // For example, "C00L01" triggers it, while "CP00L00_cutscene_10" does not start with "C0"
        // and so does not.
        if (!sparkleRemoved && Application.loadedLevelName.StartsWith("C0") && !Application.loadedLevelName.Contains("cutscene"))
        {
            RemoveSparkle();
            sparkleRemoved = true;
        }

        if (Application.loadedLevelName.Contains("Mini"))
        {
            sparkleRemoved = false;
        }

	}

    public void RemoveSparkle()
    {
        if (OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == (int)Difficulty.Hard)
        {
            // FindObjectsOfType returns only the active objects in the loaded scenes, so inactive
            // sparkle objects are not destroyed.
            GameObject[] AllObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];

            foreach (GameObject go in AllObjects)
            {
                if (go.name.Contains("Sparkle") || go.name.Contains("_Special Obj") )
                {

                    Destroy(go);
                }
            }
        }
    }
}
