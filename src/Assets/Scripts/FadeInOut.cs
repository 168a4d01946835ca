using UnityEngine;

/// <summary>
/// Cross-fades two materials in a loop: wait, fade material 0 in, fade material 1 out, wait again,
/// then swap them.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	private float fiTime;
	private float foTime;
	private float wTime;
	private float rTime;

	public float fadeInTime = 5.0f;
	public float fadeOutTime = 5.0f;
	public float waitBeforeStartTransition = 5.0f;
	public float transitionRepeatesAfter = 5.0f;

	void Start ()
	{
		ChangeAlpha(gameObject.renderer.materials[0], 0);
	} //end Start()

	void Update ()
	{
		wTime += Time.deltaTime;
		
		if ( wTime > waitBeforeStartTransition )
		{
			fiTime += Time.deltaTime;
			
			if (fiTime < fadeInTime)
			{
				// Linear ramp: with fadeInTime 5, an fiTime of 2 gives alpha 0.4. A fadeInTime of
				// 0 skips this branch, so no division happens.
				float tempAlpha = (1.0f / fadeInTime) * fiTime;
				ChangeAlpha(gameObject.renderer.materials[0], tempAlpha);
			} //end if
			else
			{
				foTime += Time.deltaTime;
				
				if (foTime < fadeOutTime)
				{
					float tempAlpha = 1.0f - (1.0f / fadeOutTime) * foTime;
					ChangeAlpha(gameObject.renderer.materials[1], tempAlpha);
				} //end if
				else
				{
					rTime += Time.deltaTime;
					if ( rTime > transitionRepeatesAfter)
					{
						ResetStage();
					} //end if
				} //end else
			} //end if
			
		} //end if
	} //end Update()
	
	void ResetStage()
	{
		//swap materials to bottom for fadein
		Material[] mats = gameObject.renderer.materials;
		Material temp = mats[1];
		mats[1] = mats[0];
		mats[0] = temp;
		// renderer.materials hands back a copy, so the swapped array must be assigned back.
		gameObject.renderer.materials = mats;
		//reset alpha blending for dualmaterial transition
		ChangeAlpha(gameObject.renderer.materials[1], 1.0f);
		ChangeAlpha(gameObject.renderer.materials[0], 0);
		//reset time stages
		fiTime = 0.0f;
		foTime = 0.0f;
		// The wait is cleared too, so every cycle waits waitBeforeStartTransition again.
		wTime = 0.0f;
		rTime = 0.0f;
	} //end ResetStage()
	
	void ChangeAlpha(Material mat, float alpha)
	{
		Color tempColor = mat.color;
		tempColor.a = alpha;
		mat.color = tempColor;
	} //end ChangeAlpha()
	
}
