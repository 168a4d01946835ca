using UnityEngine;

public class DetectApplicationFocus : MonoBehaviour {
	bool hasFocus=false;
	void Update () {
	
	}

	void OnApplicationFocus(bool focus)
	{
		hasFocus=focus;
	}

	void OnGUI()
	{
		GUI.Label(new Rect(450,300,300,100),"FOCUS=   "+hasFocus);
	}
}
