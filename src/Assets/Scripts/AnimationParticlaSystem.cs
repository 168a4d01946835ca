/*
 * Three seconds of wall-clock time after Start, it sets the first five colorAnimation entries of
 * this object's ParticleAnimator to cyan. The changed flag makes this happen only once.
 */
using System;
using UnityEngine;

public class AnimationParticlaSystem : MonoBehaviour 
{
	DateTime startTime;
	bool changed;
	
	
	void Start () 
	{
		startTime = System.DateTime.Now;
	}
	
	
	void Update () 
	{
		if(startTime.AddSeconds(3).CompareTo(System.DateTime.Now) < 0 && changed==false)
		{
			changed=true;
			ParticleAnimator tempAnim  = gameObject.GetComponent<ParticleAnimator>();
         	Color[] tempColors = tempAnim.colorAnimation;
         	
         	// Indexes 0 to 4 need colorAnimation to hold at least five entries.
         	tempColors[0] = Color.cyan;
			tempColors[1] = Color.cyan;
			tempColors[2] = Color.cyan;
			tempColors[3] = Color.cyan;
			tempColors[4] = Color.cyan;
	
	        tempAnim.colorAnimation = tempColors;
		}
    }   
}
