/*
 * Freezes every animation state on this object at speed 0 in Start. Once accumulated frame time
 * exceeds delayTime, it plays the animation and restores every state to speed 1.
 */
using UnityEngine;

public class DelayCutscene : MonoBehaviour
{
	public float delayTime;
	private bool animationStarted;
	private float currentTime;

	void Start ()
	{
		try
		{
			foreach (AnimationState state in gameObject.animation)
			{
				gameObject.animation[state.name].speed = 0.0f;
			}
		} catch {
			Debug.Log("catch start");
		}
		
		currentTime = 0.0f;
	} // END

	void Update ()
	{
		if (animationStarted == false)
		{
			currentTime += Time.deltaTime;
			if ( currentTime > delayTime )
			{
				try
				{
					gameObject.animation.Play();
					foreach (AnimationState state in gameObject.animation)
					{
						gameObject.animation[state.name].speed = 1.0f;
					}
					// Set only after success, so a failed attempt retries on the next frame.
					animationStarted = true;
				} catch {
					Debug.Log("catch update");
				}
			} //end
		} //end if
	} //end Update()
}
