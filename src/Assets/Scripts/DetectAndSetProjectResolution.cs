using UnityEngine;

public class DetectAndSetProjectResolution : MonoBehaviour {
	public GUISkin tempSomethingSkin;
	float delayResolutionDetection;
	int screenWidth;
	int screenHeight;
	public static bool resolutionSet;
	static bool mainManagerWideSet;
	
	Resolution[] resolutions;
	string resolutionRaport;

	public static string monitorType;

	float cursorTimer;

	public static bool cursorSet;
	void Start () {
		screenWidth=0;
		screenHeight=0;
		delayResolutionDetection=1;
		resolutionSet=false;
		mainManagerWideSet=false;
		
		monitorType=null;

		resolutions=Screen.resolutions;

		Screen.showCursor=false;

		cursorTimer=1;

	}
	
	void Update () {

		if(!resolutionSet)
		{
			if(SplashScreenDetectAndSetFullScreen.thisValueLoaded)
			{
				if(SplashScreenDetectAndSetFullScreen.fullScreen)
				{
					if(delayResolutionDetection>0)
					{
						delayResolutionDetection-=0.1f;
					}
					else
					{
						Screen.SetResolution(1024,768,false);
						if(DetectResolution())
						{
							SetResolution();
						}
					}
				}
				else
				{
					Screen.SetResolution(1024,768,false);
					resolutionSet=true;
				}
			}

			if(!mainManagerWideSet)
			{
				if(resolutionSet)
				{
					if(SplashScreenDetectAndSetFullScreen.fullScreen==false)
					{
						InstantiateXML_Logic.SaveAplicationStoredValues(
							SplashScreenDetectAndSetFullScreen.localFxVolume,
							SplashScreenDetectAndSetFullScreen.localSoundVolume,
							SplashScreenDetectAndSetFullScreen.GamaCorrection,
							SplashScreenDetectAndSetFullScreen.ContrastCorrection,
							SplashScreenDetectAndSetFullScreen.QualitySettings,
							SplashScreenDetectAndSetFullScreen.LanguageSetting,
							SplashScreenDetectAndSetFullScreen.Cursor,
							false,
							false
						);
					}
					else
					{
						if(monitorType=="FLAT")
						{
							InstantiateXML_Logic.SaveAplicationStoredValues(
								SplashScreenDetectAndSetFullScreen.localFxVolume,
								SplashScreenDetectAndSetFullScreen.localSoundVolume,
								SplashScreenDetectAndSetFullScreen.GamaCorrection,
								SplashScreenDetectAndSetFullScreen.ContrastCorrection,
								SplashScreenDetectAndSetFullScreen.QualitySettings,
								SplashScreenDetectAndSetFullScreen.LanguageSetting,
								SplashScreenDetectAndSetFullScreen.Cursor,
								true,
								SplashScreenDetectAndSetFullScreen.fullScreen
							);
						}
						else
						{
							InstantiateXML_Logic.SaveAplicationStoredValues(
								SplashScreenDetectAndSetFullScreen.localFxVolume,
								SplashScreenDetectAndSetFullScreen.localSoundVolume,
								SplashScreenDetectAndSetFullScreen.GamaCorrection,
								SplashScreenDetectAndSetFullScreen.ContrastCorrection,
								SplashScreenDetectAndSetFullScreen.QualitySettings,
								SplashScreenDetectAndSetFullScreen.LanguageSetting,
								SplashScreenDetectAndSetFullScreen.Cursor,
								false,
								SplashScreenDetectAndSetFullScreen.fullScreen
							);
						}
					}
					mainManagerWideSet=true;
				}
			}
		}

		if((resolutionSet)&&(!cursorSet))
		{
			cursorTimer-=Time.deltaTime;
			HardwareCursorManager.SetCursorArrow();
			if(cursorTimer<0)
			{
				cursorTimer=1;
				cursorSet=true;
			}
		}
	}

	void SetResolution()
	{	
		resolutionSet=true;
		if(Application.platform!=RuntimePlatform.IPhonePlayer)
		{
			if(resolutionRaport=="1.2")
			{
				monitorType="CRT";
			}
			if(resolutionRaport=="1.3")
			{
				monitorType="CRT";
			}
			if(resolutionRaport=="1.5")
			{
				monitorType="CRT";
			}
			if(resolutionRaport=="1.6")
			{
				monitorType="FLAT";
			}
			if(resolutionRaport=="1.7")
			{
				monitorType="FLAT";
			}

			
			if((screenWidth>=1920)&&(screenHeight>1200))
			{
				monitorType="CRT";
				screenWidth=1280;
				screenHeight=1024;
			}
			
			if(monitorType=="CRT")
			{
				Camera.mainCamera.aspect=1.3f;
			}
			else
			{
				Camera.mainCamera.aspect=1.77f;
			}

			Screen.SetResolution(screenWidth,screenHeight,true);
		}
	}

	bool DetectResolution()
	{
		screenWidth=Screen.currentResolution.width;
		screenHeight=Screen.currentResolution.height;
		
		resolutionRaport = (((float)resolutions[resolutions.Length-1].width/resolutions[resolutions.Length-1].height)).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Substring(0,3);
		
		if((screenWidth!=0)&&(screenHeight!=0))
		{
			return true;
		}
		return false;
	}

	void OnGUI () 
	{
	}
	
}
