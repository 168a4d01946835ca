using UnityEngine;

public class LowerGuiPannel : MonoBehaviour {
	
	private GameObject guiRef;
	private bool isInMainMenu;
	
	// Use this for initialization
	void Start () {
		guiRef  = GameObject.Find("OpenWorldGameManagerHolder");
		}
	
	// Update is called once per frame
	void Update () {
		// This fires every frame while in MainMenu. It needs the holder found in Start.
		if(Application.loadedLevelName == "MainMenu"){
			isInMainMenu =true;
			guiRef.GetComponent<OpenWorldGameManager>().LowerGUIPannelHolder();
		}
	}
}
