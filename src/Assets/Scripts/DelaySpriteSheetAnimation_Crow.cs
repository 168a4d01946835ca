using UnityEngine;

public class DelaySpriteSheetAnimation_Crow : MonoBehaviour {
	float spriteSheetAnimationDelayTimer;
	GameObject spriteSheetAnimationObjList;
	public AudioClip crowSound;
	AudioSource crowAudioSource;
	
	void Start () {
		PopulateSpriteSheetAnimationObjList();
	}


	void PopulateSpriteSheetAnimationObjList()
	{
		spriteSheetAnimationObjList=GameObject.Find("_Crow");
		spriteSheetAnimationDelayTimer=1;
	}

	void Update () {
		if((spriteSheetAnimationObjList!=null)&&(spriteSheetAnimationDelayTimer<0))
		{
			if(spriteSheetAnimationObjList.renderer.material.GetTextureOffset("_MainTex").x>=0.8f)
			{
				if(spriteSheetAnimationObjList.renderer.material.GetTextureOffset("_MainTex").y<0.01f)
				{
					spriteSheetAnimationObjList.GetComponent<cat_eyes>().enabled=!spriteSheetAnimationObjList.GetComponent<cat_eyes>().enabled;
					if(spriteSheetAnimationObjList.GetComponent<cat_eyes>().enabled==false)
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
