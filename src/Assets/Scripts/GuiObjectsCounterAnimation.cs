/*
 * Shows progress of found objects by stretching two bars along x, from 0.09 with none found toward
 * 1.25 at the total. When the count reaches the total, it only sets the completion flag, which
 * AllObjetsPicked reports, and calls PlayProgressFullAnimation.
 */
using UnityEngine;
public class GuiObjectsCounterAnimation : MonoBehaviour
{
	public GameObject animationPrefabRight;
	public GameObject animationPrefabLeft;
	private float leftEmptyPosition;
	private float leftFullPosition;
	private float totalObjects;
	private bool allObjectsPicked;
	public void updateGuiCounter(int _nrObjects, int _totalObjects)
	{
		this.leftFullPosition = 1.25f;
		this.leftEmptyPosition = 0.09f;
		if (_nrObjects < _totalObjects)
		{
			this.totalObjects = (float)_totalObjects;
			// Example: 3 of 10 found gives a step of (1.25 - 0.09) / 10 = 0.116 and an x scale of
			// 0.09 + 0.348 = 0.438.
			float myStepSize = (float)_nrObjects * this.CalculateStepSize(this.leftEmptyPosition, this.leftFullPosition);
			this.animationPrefabLeft.transform.localScale = new Vector3(this.leftEmptyPosition + myStepSize, this.animationPrefabLeft.transform.localScale.y, this.animationPrefabLeft.transform.localScale.z);
			this.animationPrefabRight.transform.localScale = new Vector3(this.leftEmptyPosition + myStepSize, this.animationPrefabLeft.transform.localScale.y, this.animationPrefabLeft.transform.localScale.z);
			this.allObjectsPicked = false;
		}
		else
		{
			// A total of zero also lands here, so CalculateStepSize never divides by zero. The
			// bars keep their last scale.
			this.allObjectsPicked = true;
			this.PlayProgressFullAnimation();
		}
	}

	private float CalculateStepSize(float min, float max)
	{
		return (max - min) / this.totalObjects;
	}

	public bool AllObjetsPicked()
	{
		return this.allObjectsPicked;
	}

	public void PlayProgressFullAnimation()
	{

	}
}
