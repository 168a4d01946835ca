using UnityEngine;

public class DelayForMinigameInExtras : MonoBehaviour {
	float maxTime;
	bool startCount;
	float timeVar;

	void Start () {
		timeVar=0;
		startCount=false;
	}
	
	void Update () {
		if(startCount)
		{
			timeVar+=Time.deltaTime;
			if(timeVar>maxTime)
			{
				EndMinigame();
			}
		}
	}

	void EndMinigame()
	{
		timeVar=0;
		startCount=false;
		GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
	}

	public void DelayMinigame(float _maxTime=2)
	{
		startCount=true;
		maxTime=_maxTime;
	}
}
