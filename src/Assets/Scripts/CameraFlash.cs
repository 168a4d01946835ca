using UnityEngine;

public class CameraFlash : MonoBehaviour {
	bool stopAnimation;
	int loop;
	bool startAnimation;

	void Start () {
		loop=0;
		stopAnimation=false;
		startAnimation=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!startAnimation)
		{
			if(Input.GetButtonDown("Fire1"))
			{	
				if(Time.timeScale==1)
				{	
					RaycastHit hit;
					Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast(ray, out hit)) 
					{
						if(hit.collider.name==gameObject.name)
						{
							loop=0;
							gameObject.GetComponent<cat_eyes_camera>().enabled=true;
							startAnimation=true;
						}
					}
				}
			}
		}
		
		if(startAnimation)
		{
			if(gameObject.renderer.material.mainTextureOffset.y<=0)
			{
				if(gameObject.renderer.material.mainTextureOffset.x<=0)
				{
					loop++;
					if(loop==4)
					{
						startAnimation=false;
						stopAnimation=true;
						gameObject.GetComponent<cat_eyes_camera>().enabled=false;
						GameObject.Find("WHITE").GetComponent<Animation>().Play("White Flash Anim");
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("P00L01A_fx_flash",1,false);
					}
				}
			}
		}
	}
}
