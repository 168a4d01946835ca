using UnityEngine;

public class DelaySpriteSheetAnimation_Crow : MonoBehaviour {
	float spriteSheetAnimationDelayTimer;
	GameObject spriteSheetAnimationObj;
	public AudioClip crowSound;
	AudioSource crowAudioSource;
	
	void Start () {
		PopulateSpriteSheetAnimationObj();
	}


	void PopulateSpriteSheetAnimationObj()
	{
		spriteSheetAnimationObj=GameObject.Find("_Crow");
		spriteSheetAnimationDelayTimer=1;
	}

	void Update () {
		if((spriteSheetAnimationObj!=null)&&(spriteSheetAnimationDelayTimer<0))
		{
			if(spriteSheetAnimationObj.renderer.material.GetTextureOffset("_MainTex").x>=0.8f)
			{
				if(spriteSheetAnimationObj.renderer.material.GetTextureOffset("_MainTex").y<0.01f)
				{
					spriteSheetAnimationObj.GetComponent<cat_eyes>().enabled=!spriteSheetAnimationObj.GetComponent<cat_eyes>().enabled;
					if(spriteSheetAnimationObj.GetComponent<cat_eyes>().enabled==false)
					{
						spriteSheetAnimationDelayTimer=30;
					}
					else
					{
						if(!GameObject.Find("MainMenuCameraUtil").GetComponent<MainMenuButtonsActionsManager>().transitionWasStarted)
						{
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("MM_Crow",1,false);
						}
						spriteSheetAnimationDelayTimer=1;
					}
				}
			}
		}
		if(spriteSheetAnimationDelayTimer>=0)
			spriteSheetAnimationDelayTimer-=0.1f;
	}
}
