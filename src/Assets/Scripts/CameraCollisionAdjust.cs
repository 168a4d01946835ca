using UnityEngine;

public class CameraCollisionAdjust : MonoBehaviour {
	GameObject backGroundBorderLeftReference;
	GameObject backGroundBorderRightReference;
	static float timer;
	public static string resolutionRaport;
	static bool thisInitBackGroundBorderCoordsDone;

	void Start () {
		thisInitBackGroundBorderCoordsDone=false;
		backGroundBorderLeftReference=GameObject.Find("BackGroundBorderLeft");
		backGroundBorderRightReference=GameObject.Find("BackGroundBorderRight");
		timer=3;
	}

	public static void resetInitStatus()
	{
		thisInitBackGroundBorderCoordsDone=false;
		timer=3;
	}

	public void initBackGroundBorderCoords()
	{
		resolutionRaport = (((float)Screen.currentResolution.width/Screen.currentResolution.height)).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Substring(0,3);

			if((Screen.fullScreen)&&(Application.platform!=RuntimePlatform.IPhonePlayer))
			{
				if(!ZoomInOut03.wideScreenEnabled)
				{
					if(resolutionRaport=="1.2")
					{
						backGroundBorderLeftReference.transform.position=new Vector3(-6.75f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
						backGroundBorderRightReference.transform.position=new Vector3(6.75f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
					}
					if(resolutionRaport=="1.3")
					{
						backGroundBorderLeftReference.transform.position=new Vector3(-7.21f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
						backGroundBorderRightReference.transform.position=new Vector3(7.21f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
					}
					if(resolutionRaport=="1.5")
					{
						backGroundBorderLeftReference.transform.position=new Vector3(-8.1f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
						backGroundBorderRightReference.transform.position=new Vector3(8.1f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
					}
					if(resolutionRaport=="1.6")
					{
						backGroundBorderLeftReference.transform.position=new Vector3(-8.64f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
						backGroundBorderRightReference.transform.position=new Vector3(8.64f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
					}
					if(resolutionRaport=="1.7")
					{
						backGroundBorderLeftReference.transform.position=new Vector3(-9.6f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
						backGroundBorderRightReference.transform.position=new Vector3(9.6f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
					}
				}
				else
				{
					backGroundBorderLeftReference.transform.position=new Vector3(-9.6f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
					backGroundBorderRightReference.transform.position=new Vector3(9.6f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
				}
			}

			if((!Screen.fullScreen)&&(Application.platform!=RuntimePlatform.IPhonePlayer))
			{
				backGroundBorderLeftReference.transform.position=new Vector3(-7.21f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
				backGroundBorderRightReference.transform.position=new Vector3(7.21f,backGroundBorderLeftReference.transform.position.y,backGroundBorderLeftReference.transform.position.z);
				ZoomInOut03.wideScreenEnabled=false;
			}
			if(!ZoomInOut03.setWideCRTScreenApplied)
			{
				ZoomInOut03.setWideCRTScreenApplied=true;
				GameObject.Find("Main Camera").GetComponent<ZoomInOut03>().setWideCRTScreen();
			}
	}
	
	// Update is called once per frame
	void Update () {
		try
		{
			GameObject.Find("ColiderMainCamera").transform.localScale=new Vector3(-Camera.mainCamera.transform.position.z/30,-Camera.mainCamera.transform.position.z/30,1);
		}
		catch
		{
		}
		

		if(timer>-1)
			timer-=0.1f;

		if(ZoomInOut03.thisInitialisedFinished)
		{
			if(!thisInitBackGroundBorderCoordsDone)
			{
				if(timer<0)
				{
					initBackGroundBorderCoords();
					thisInitBackGroundBorderCoordsDone=true;
				}
			}
		}
	}
}
