/*
 * Destroys its own game object once 0.8 seconds of wall-clock time have passed since Start;
 * changed stops any repeat.
 */
using System;
using UnityEngine;

public class DestroyGameObject : MonoBehaviour 
{
	DateTime startTime;
	bool changed;
	
	void Start () 
	{
		
		startTime = System.DateTime.Now;
	}
	
	void Update () 
	{
		if(startTime.AddSeconds(0.8f).CompareTo(System.DateTime.Now) < 0 && changed==false)
		{
			changed=true;
			Destroy(gameObject);
		}
    }   
}
