/*
 * Runs an attached cat_eyes component as an on/off engine animation with a time budget.
 * runAnimation switches it on and adds 20 s, and Update switches it off once that budget has
 * passed since start. isAnimationRunning reports the enabled flag, which other scripts use as the
 * signal that the engine is running.
 */
using UnityEngine;
using System;

public class myAnimation : MonoBehaviour
{

    DateTime start;
    bool startFinalAnimation;
    bool startNewAnimation;
    float totalSeconds;
    float secondsToWait = 20;
    /// <summary>
    /// The first Update only counts down and the second disables cat_eyes, so the sprite is off two
    /// frames after start.
    /// </summary>
    int runStart = 2;
    void Awake()
    {
        // Configures cat_eyes with 5 by 2 tiles at 8 frames per second.
        gameObject.AddComponent<cat_eyes>();
        gameObject.GetComponent<cat_eyes>().uvAnimationTileX = 5; //here you set the 
        gameObject.GetComponent<cat_eyes>().uvAnimationTileY = 2; //number of sprites
        gameObject.GetComponent<cat_eyes>().framesPerSecond = 8;
    }
    void Start()
    {
        start = DateTime.Now;
    }

    void Update()
    {
        if (runStart > 0)
        {
            if (runStart == 1)
            {
                gameObject.GetComponent<cat_eyes>().enabled = false;
            }
            runStart--;
        }
        else
        {
            if (totalSeconds > 0 && gameObject.GetComponent<cat_eyes>().enabled == true)
            {

                // Budget spent: the sprite switches off and totalSeconds is cleared, so the next
                // run starts from 20 s.
                if (start.AddSeconds(totalSeconds).CompareTo(DateTime.Now) < 0)
                {
                    gameObject.GetComponent<cat_eyes>().enabled = false;
                    totalSeconds = 0;
                    Debug.Log("AAAAAAAAAAAAAAAAAAAAAAAAA Stopped");
                }
            }
        }
    }

    public void stopAnimation()
    {
        // Only disables the sprite and keeps totalSeconds, so the next run adds to the leftover.
        // For example: run, stop after 5 s, run again gives 40 s counted from one second ago,
        // about 39 s.
        gameObject.GetComponent<cat_eyes>().enabled = false;
    }
    public void runAnimation()
    {
        if (gameObject.GetComponent<cat_eyes>().enabled == false)
        {
            gameObject.GetComponent<cat_eyes>().enabled = true;
            // start is backdated by 1 s, so a fresh run lasts 1 s less than totalSeconds.
            start = DateTime.Now.AddSeconds(-1);
            totalSeconds += secondsToWait;

        }
        else
        {
            // While already running, each call extends the same window by 20 s from the existing
            // start.
            totalSeconds += secondsToWait;
        }
    }

    public bool isAnimationRunning()
    {
        if (gameObject.GetComponent<cat_eyes>().enabled == true)
        {
            return true;
        }
        return false;
    }
}
