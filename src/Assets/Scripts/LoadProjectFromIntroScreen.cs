/*
 * Waits for LoadProject to darken and cover the scene, then counts timer down from 3 by 0.1 per
 * frame, not per second, and loads OpenWorldGameManagerScene once the timer drops below zero.
 */
using UnityEngine;

public class LoadProjectFromIntroScreen : MonoBehaviour {

	private float timer;
	private bool startLoadingProject;
	
	// Use this for initialization
	void Start () 
	{
		timer = 3;
		startLoadingProject = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (timer > 0 && startLoadingProject)
			timer -= 0.1f;
		if (timer < 0)
		{
			startLoadingProject = false;
			Application.LoadLevel("OpenWorldGameManagerScene");
		}
	}
	
	private void LoadProject()
	{
		GameObject.Find("Directional light").GetComponent<Light>().intensity = 0;
		GameObject.Find("HideAll").GetComponent<MeshRenderer>().enabled = true;
		startLoadingProject = true;
	}
}
