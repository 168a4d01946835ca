using UnityEngine;

public class DetectApplicationFocus : MonoBehaviour {
	bool paused=false;
	void Update () {
	
	}

	void OnApplicationFocus(bool pause)
	{
		paused=pause;
	}

	void OnGUI()
	{
		GUI.Label(new Rect(450,300,300,100),"FOCUS=   "+paused);
	}
}
