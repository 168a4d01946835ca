using System;
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum=0f; // FPS accumulated over the interval
	private int frames=0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	/// <summary>
	/// Static, so every instance writes and shows the same text.
	/// </summary>
	public static string displayFPS;
	public GUIStyle style;
	
	void  Start ()
	{
		timeleft = updateInterval;
	}
	
	void  Update ()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame rates scaled by timeScale. At timeScale 1 and deltaTime 0.02, each frame
		// adds 50, giving a 50 FPS average.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0f)
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			displayFPS = System.String.Format("{0:F2} FPS",fps);
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width/2, 100, 200, 200), displayFPS, style);
		GUI.Label(new Rect(100, 100, 200, 200), Application.loadedLevelName, style);
	}
}
