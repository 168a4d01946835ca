using UnityEngine;

public class MaxAnim : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void StartAnimation()
	
	{
		animation["Take 001"].speed = 1;
		animation.Play("Take 001");
	}
	
	public void StopAnimation()
	
	{
		// Speed 0 freezes the clip at its current frame instead of stopping it.
		animation["Take 001"].speed = 0;
	}
	public void RewindAnimation()
	
	{
		// Plays backwards from 2 seconds before the end of the clip.
		animation["Take 001"].time = animation["Take 001"].length - 2;
		animation["Take 001"].speed = -1;
		animation.Play("Take 001");
	}
}
