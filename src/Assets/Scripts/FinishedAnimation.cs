/*
 * runAnimation takes a name and checks it against the three coroutine names registered in Awake.
 * On a match it sets isAnimationLoaded and starts that coroutine by name; otherwise it sets
 * isAnimationFinished at once. Each coroutine sets isAnimationFinished to true when it is done, so
 * callers can poll that flag. Awake must run before runAnimation, or the list is empty and every
 * name counts as unavailable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FinishedAnimation : MonoBehaviour
{
	public bool isAnimationFinished=false;
	public bool isAnimationLoaded = false;
	List<string> functions = new List<string>();
	public void Awake()
	{
		functions.Add("rotateSomeObj");
		functions.Add("doSomeSparkles");
		functions.Add("playPuzzle");
	}
	public void runAnimation(string functionName)
	{
		bool aviable=false;
		for(int i=0;i<functions.Count;i++)
		{
			if(functions[i]==functionName)
			{
				isAnimationLoaded = true;
				StartCoroutine(functionName);
				aviable=true;
			}
		}
		if(aviable==false)
		{
			isAnimationFinished=true;
		}
	}
	IEnumerator rotateSomeObj()
	{
		isAnimationFinished=false;
		GameObject toRotate = GameObject.Find("rotateFinishedObj");
		// 50 steps of 10 degrees turn the object 500 degrees about z, with at least 0.01 s between
		// steps.
		for(int i = 0; i<50;i++)
		{
			toRotate.transform.Rotate(new Vector3(0,0,10));
			yield return new WaitForSeconds(0.01f);
		}
		isAnimationFinished=true;
		yield return new WaitForSeconds(0.01f);
	}
	IEnumerator playPuzzle()
	{
		// Position, rotation, scale and texture of the FinalEffect prefab all come from
		// PuzzleMiniGameValues, keyed by the loaded scene's name.
		GameObject myObject =
		Instantiate(Resources.Load("FinalEffect") as GameObject,
			PuzzleMiniGameValues.getFinishedAnimationPosition(Application.loadedLevelName),
		            Quaternion.identity)as GameObject;
		myObject.transform.Rotate(PuzzleMiniGameValues.getFinishedAnimationRotation(Application.loadedLevelName));
		myObject.transform.localScale = PuzzleMiniGameValues.getFinishedAnimationScale(Application.loadedLevelName);
		myObject.renderer.material.mainTexture = Resources.Load(PuzzleMiniGameValues.getFinishedAnimationTextureName(Application.loadedLevelName)) as Texture;
		yield return new WaitForSeconds(0.01f);
		isAnimationFinished=true;
	}
	IEnumerator doSomeSparkles()
	{
		isAnimationFinished=false;
		GameObject mySparkle =
		Instantiate((GameObject)Resources.Load("sparkle"),
		            new Vector3(0.0f,0.0f,-0.6f),
		            Quaternion.identity)as GameObject;
		// The sparkle stays 1.5 seconds before it is destroyed and the flag is set.
		yield return new WaitForSeconds(1.5f);
		Destroy(mySparkle);
		isAnimationFinished=true;
		yield return new WaitForSeconds(0.01f);
	}
}
