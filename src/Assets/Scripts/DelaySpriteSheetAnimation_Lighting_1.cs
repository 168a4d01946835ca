using UnityEngine;

public class DelaySpriteSheetAnimation_Lighting_1 : MonoBehaviour {
	Color pictureColor;
	Color pictureColor_1;
	Color pictureColor_Nori;

	float spriteSheetAnimationDelayTimer;
	float spriteSheetAnimationDelayTimer_1;
	float noriAnimCountTimer;
	float thunderDelayCountTimer;


	GameObject spriteSheetAnimationObj;
	GameObject spriteSheetAnimationObj_1;
	GameObject noriReference;

	bool fadeOutNori;
	bool fadeInNori;

	bool waitForThunder;

	public AudioClip thunderSound;
	public AudioClip bgMusic;
	
	AudioSource bgMusicAudioSource;

	void Start () {
		PopulateSpriteSheetAnimationObj();
	}


	void PopulateSpriteSheetAnimationObj()
	{
		spriteSheetAnimationObj=GameObject.Find("Lighting_1");
		pictureColor=spriteSheetAnimationObj.renderer.material.color;

		spriteSheetAnimationObj_1=GameObject.Find("Lighting_2");
		pictureColor_1=spriteSheetAnimationObj_1.renderer.material.color;
		
		noriReference=GameObject.Find("Nori");
		pictureColor_Nori=noriReference.renderer.material.color;

		spriteSheetAnimationDelayTimer=6;
		spriteSheetAnimationDelayTimer_1=30;
		noriAnimCountTimer=0;
		thunderDelayCountTimer=0;

		fadeOutNori=false;
		fadeInNori=false;

		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("MM_BG_Music",true,1,true);
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxOnGo(GameObject.Find("Main Camera"),"MM_Rain",1,true);
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxOnGo(GameObject.Find("Main Camera"),"MM_Wildlife",1,true);
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxOnGo(GameObject.Find("Main Camera"),"MM_Title_panel",0.9f,true);
	}

	void Update () {
		if((spriteSheetAnimationObj!=null)&&(spriteSheetAnimationObj_1!=null))
		{
			if(spriteSheetAnimationDelayTimer<0)
			{
				if(pictureColor.a<1)
				{
					pictureColor.a+=0.05f;
					fadeInNori=true;
				}
				else
				{
					spriteSheetAnimationDelayTimer=100;
					pictureColor.a=0;
					spriteSheetAnimationObj.renderer.material.color=pictureColor;
				}
				spriteSheetAnimationObj.renderer.material.color=pictureColor;
			}

			if(spriteSheetAnimationDelayTimer_1<0)
			{
				if(pictureColor_1.a<1)
				{
					pictureColor_1.a+=0.05f;
					fadeInNori=true;
				}
				else
				{
					spriteSheetAnimationDelayTimer_1=150;
					pictureColor_1.a=0;
					spriteSheetAnimationObj_1.renderer.material.color=pictureColor_1;
				}
				spriteSheetAnimationObj_1.renderer.material.color=pictureColor_1;
			}

			if(fadeInNori)
			{
				noriAnimCountTimer++;
				if((pictureColor_Nori.a<0.8f)&&(!fadeOutNori))
				{
					pictureColor_Nori.a+=0.1f;
				}
				if(pictureColor_Nori.a>0.75f)
				{
					fadeOutNori=true;
				}
				if((fadeOutNori)&&(pictureColor_Nori.a>0.4f))
				{
					pictureColor_Nori.a-=0.1f;
				}
				if((pictureColor_Nori.a<=0.4f)&&(fadeOutNori))
				{
					fadeOutNori=false;
				}
				if(noriAnimCountTimer>20)
				{
					fadeInNori=false;
					noriAnimCountTimer=0;
					thunderDelayCountTimer=5;
					waitForThunder=true;
				}
				noriReference.renderer.material.color=pictureColor_Nori;
			}
			if(thunderDelayCountTimer<0)
			{
				if(waitForThunder)
				{
					try
					{
						if(!GameObject.Find("MainMenuCameraUtil").GetComponent<MainMenuButtonsActionsManager>().transitionWasStarted)
						{
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("MM_Thunder",1,false);
						}
					}
					catch
					{
					}
					waitForThunder=false;
				}
			}
			spriteSheetAnimationDelayTimer-=0.1f;
			spriteSheetAnimationDelayTimer_1-=0.1f;
			thunderDelayCountTimer-=0.1f;
		}
	}
}
