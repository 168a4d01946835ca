/*
 * Sweeps a gauge needle around the z axis between 297 and 63 degrees, through 0, while the engine
 * animation runs. While the engine is stopped, the needle drifts back toward its starting end.
 * blowPressure sets the tick interval and step, Starts and Stops gate all motion, and ticks are
 * timed with DateTime.Now.
 */
using UnityEngine;
using System;

public class silderAnimate : MonoBehaviour
{
    public float animationRun;
    float animationStep;
    float upperEnd = -63;
    float lowerEnd = 63;
    float animationAmount = 500;
    DateTime time = new DateTime();
    float seconds = 0.025056334f;
    bool stop = true;
    public int direction = 1;
    int myInternelDirection = 1;
    // Use this for initialization
    void Start()
    {
        time = DateTime.Now;
    }
  
    public void blowPressure(float rps, float mySeconds)
    {
        // For (205, 1): the tick is about 0.0049 s and the step about 2.44 times direction. Until
        // this is called the step is 0 and nothing moves. Two int arguments resolve to this
        // overload, since the int overload takes only one.
        seconds = mySeconds/rps;
        animationStep = animationAmount / rps * direction;
    }

    public void blowPressure(int rps)
    {
        animationRun += rps;
        // Unlike the two-argument form, this step ignores direction.
        animationStep = animationAmount / rps;

    }

    public void loosePressure(int rps)
    {
        animationRun += rps;
        animationStep = -animationAmount / rps;
    }

    bool runSlider()
    {
        if (GameObject.Find("engine").GetComponent<myAnimation>().isAnimationRunning())
        {
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!stop && Time.timeScale == 1)
        {
            if (time.AddSeconds(seconds).CompareTo(DateTime.Now) < 0)
            {
                time = DateTime.Now;
                if (runSlider())
                {
                    // Near 63 the internal direction becomes direction, and near 297 it becomes
                    // minus direction. A left needle (step +2.44) goes from 63 down through 0 to
                    // about 357, on to near 297, then climbs back. A right needle's negative step
                    // makes the same rules move it the other way from 297.
                    if (Mathf.Abs(this.gameObject.transform.eulerAngles.z - 63) < Mathf.Abs(animationStep))
                    {
                        myInternelDirection = 1 * direction;
                    }
                    if (Mathf.Abs(this.gameObject.transform.eulerAngles.z - 297) < Mathf.Abs(animationStep))
                    {
                        myInternelDirection = -1 * direction;
                    }
                    // The condition is false only when z is within a step of both 63 and 297, so a
                    // move happens on nearly every tick.
                    if (Mathf.Abs(this.gameObject.transform.eulerAngles.z - 63) >= Mathf.Abs(animationStep) || Mathf.Abs(this.gameObject.transform.eulerAngles.z - 297) >= Mathf.Abs(animationStep))
                    {
                        if (myInternelDirection == 1)
                        {
                            this.gameObject.transform.eulerAngles -= new Vector3(0, 0, animationStep);

                        }
                        else
                        {
                            this.gameObject.transform.eulerAngles += new Vector3(0, 0, animationStep);

                        }

                    }
                    animationRun -= 1;
                }
                else
                {
                    // Engine off: the needle moves five steps (about 12.2 degrees) per tick while
                    // the result stays in range. A left needle at 330 goes to 342.2, 354.4, 366.6
                    // (which wraps to 6.6), 18.8, 31.0, 43.2 and 55.4, then stops because 67.6 is
                    // out of range.
                    if (Mathf.Abs(this.gameObject.transform.eulerAngles.z + animationStep * 5) < 63 || this.gameObject.transform.eulerAngles.z + animationStep * 5 > 297)
                    {
                        this.gameObject.transform.eulerAngles += new Vector3(0, 0, animationStep * 5);

                    }
                }
            }

        }
    }


    public void Stops()
    {
        stop = true;

    }

    public void Starts()
    {
        // Each start resets the internal direction to 1.
        myInternelDirection = 1;
        stop = false;
    }
    public bool isRunning()
    {
        return !stop;
    }
}
