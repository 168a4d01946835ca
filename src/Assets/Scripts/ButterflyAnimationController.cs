using UnityEngine;

public class ButterflyAnimationController : MonoBehaviour {

	public float startFlying;
	public float stopFlying;
	float initialTime;
	// Use this for initialization

	bool isStarted;
	void Start () {
		initialTime=Time.time;
		ResetAnimation();
		isStarted=false;
		playAnimation("idle");
		}
	
	// Update is called once per frame
	void Update () {
		initialTime+=Time.deltaTime;
		if((initialTime>startFlying)&&(!isStarted))
		{
			isStarted=true;
			playAnimation("fly");
		}
		if((initialTime>stopFlying)&&(isStarted))
		{
			initialTime=0;
			isStarted=false;
			playAnimation("idle");
		}
	
	}
	
	public void ResetAnimation()
	{
		initialTime=0;
		isStarted=false;
		playAnimation("idle");
	}

	
	void playAnimation(string animationName)
	{
		gameObject.animation[animationName].speed = 1;
		gameObject.animation.Play(animationName);
	}
}
