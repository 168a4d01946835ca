/*
 * Raises this object in 0.5-unit steps, holds it for 12 ticks, then lowers it. It steps once per
 * 0.1 s of wall-clock time and does nothing whenever Time.timeScale is not exactly 1. The first
 * time it drops below y 0, a sound plays once.
 */
using UnityEngine;
using System;

public class WaterMovementAnimation : MonoBehaviour
{
    DateTime startTime;
    int count = 12;
    bool isSoundPlayed;
    void Start()
    {
        startTime = DateTime.Now;
    }
    void Update()
    {
        if (Time.timeScale == 1)
        {
            // Timing uses DateTime.Now rather than frame time, so the step rate does not depend on
            // frame rate.
            if (startTime.AddSeconds(0.1f).CompareTo(DateTime.Now) < 0)
            {
                // Rises while below 0.6; for example, from y -1 it goes -0.5, 0, 0.5, 1.0. At 1.0,
                // RoundToInt(0.4) is 0, so the hold branch counts the 12 ticks down, about 1.2 s.
                // Once count is 0, every tick takes the lowering branch, which has no lower bound.
                if (this.gameObject.transform.position.y < 0.6f && count > 0)
                {
                    startTime = DateTime.Now;
                    this.gameObject.transform.position += new Vector3(0, 0.5f, 0);
                }
                else if (Mathf.Abs(Mathf.RoundToInt(this.gameObject.transform.position.y - 0.6f)) < 1 && count > 0)
                {
                    startTime = DateTime.Now;
                    count--;
                }
                else
                {

                    startTime = DateTime.Now;
                    this.gameObject.transform.position -= new Vector3(0, 0.5f, 0);
                    if (!isSoundPlayed)
                    {
                        if (this.gameObject.transform.position.y < 0)
                        {
                            isSoundPlayed = true;
                            GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_Diff_waterscreen_down", 1, false);
                        }
                    }
                }
            }
        }
    }
}
