/*
 * Plays picture animations on SS_Capra and SS_Magar at random intervals counted in frames. Each
 * Update first starts any animation flagged on the previous frame. It then decrements the three
 * countdowns and, when one drops below zero, sets its flag and reloads it with Random.Range(120,
 * 300), which gives 120 to 299 frames.
 */
using System;
using UnityEngine;

public class WoodMinigameAnimationController : MonoBehaviour {
    GameObject capra;
    GameObject cocos;
    GameObject magar;

    bool startCapra;
    bool startCocos;
    bool startMagar;

    int timeBetweenCapraAnimation;
    int timeBetweenCocosAnimation;
    int timeBetweenMagarAnimation;

    // Use this for initialization
    void Start () {
	    magar = GameObject.Find("SS_Magar");
        capra = GameObject.Find("SS_Capra");

        // First triggers: capra counts down from 60, so its flag is set on the 61st Update and its
        // animation starts on the 62nd.
        timeBetweenCapraAnimation = 60;
        timeBetweenCocosAnimation = 90;
        timeBetweenMagarAnimation = 180;
    }
	
	// Update is called once per frame
	void Update () {

        if(startCapra)
        {
            capra.GetComponent<PictureAnimationScript>().StartAnimation();
            startCapra = false;
        }

        if (startMagar)
        {
            startMagar = false;
            magar.GetComponent<PictureAnimationScript>().StartAnimation();
        }

        

        timeBetweenCapraAnimation --;
        timeBetweenCocosAnimation --;
        timeBetweenMagarAnimation --;
        
        if(timeBetweenCapraAnimation < 0)
        {
            startCapra = true;
            timeBetweenCapraAnimation = UnityEngine.Random.Range(120,300);
        }

        if (timeBetweenCocosAnimation < 0)
        {
            startCocos = true;
            timeBetweenCocosAnimation = UnityEngine.Random.Range(120, 300);
        }

        if (timeBetweenMagarAnimation < 0)
        {
            startMagar = true;
            timeBetweenMagarAnimation = UnityEngine.Random.Range(120, 300);
        }
    }
}
