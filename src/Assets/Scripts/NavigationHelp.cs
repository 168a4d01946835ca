using UnityEngine;

public class NavigationHelp : MonoBehaviour {
    GameObject journal;
	// Use this for initialization

	void Start () {
        // Find matches only active objects, so journal stays null if none matches.
        journal = GameObject.Find("Journal");
	}
}//end class
