using UnityEngine;

public class CinematicsManager : MonoBehaviour {
	AudioSource backgroundMusic;
	AudioClip backgroundMusicClip;
	public bool musicWasStarted;
	
	AudioSource ambientMusic;
	AudioClip ambientMusicClip;
	public bool ambientMusicWasStarted;
	public bool stopBackgroundMusic;

	string currentSceneStringIndex;
	int currentSceneIndex;

	AudioSource voiceOver;
	AudioClip voiceOverClip;

	public GUIStyle skipStyle;
	public GUIStyle skipStyleText;
	public bool skipButtonPressed;
	public float receivedY;
	
	public GUISkin CutscenesGUISkin;
	public GUISkin CutscenesSkipArrowsSkin;
	
	public float coordX;
	public float coordY;
	public float coordW;
	public float coordH;
	public float STF;
	
	void Start () 
	{
		skipButtonPressed=false;
		musicWasStarted=true;
		ambientMusicWasStarted=false;
		stopBackgroundMusic=false;
		
		backgroundMusic=gameObject.AddComponent<AudioSource>();
		ambientMusic=gameObject.AddComponent<AudioSource>();
		voiceOver=gameObject.AddComponent<AudioSource>();
		
		backgroundMusicClip=(AudioClip)Resources.Load("scena_"+Application.loadedLevelName.Split('_')[2].Split('.')[0]);		
		ambientMusicClip=(AudioClip)Resources.Load("scena_"+Application.loadedLevelName.Split('_')[2].Split('.')[0]+"_sfx");
		OpenWorldGameManager.ContinueTransition();
	}
	
	void Update () 
	{
		if(backgroundMusicClip!=null)
		{
			if(!musicWasStarted)
			{
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("CutScene_"+Application.loadedLevelName.Split('_')[2].Split('.')[0],true,1,false);
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("CutScene_fx_"+Application.loadedLevelName.Split('_')[2].Split('.')[0],1,false);
				
				
				musicWasStarted=true;
			}
			
			
			if(stopBackgroundMusic)
			{
				GameObject.Find("Main Camera").GetComponent<SoundManager>().StopSoundsWithFade();
				
				stopBackgroundMusic=false;
			}
		}
	}

	void OnGUI () 
	{
		GUISizer.BeginGUI();
		currentSceneStringIndex=Application.loadedLevelName.Split('_')[2].Split('.')[0];
		currentSceneIndex=int.Parse(currentSceneStringIndex);
		if(currentSceneIndex<2)
		{
			currentSceneIndex++;
		}
		else
		{
			currentSceneIndex=0;
		}

		try
		{
			GameObject.Find("_background for bats").name=GameObject.Find("_background for bats").name;
		}
		catch
		{
			string resolutionRaport = (((float)Screen.currentResolution.width/Screen.currentResolution.height)).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Substring(0,3);
			
			if(resolutionRaport=="1.2")
			{
				if(OpenWorldGameManager.managerFullScreen)
				{
					coordX=510f;
					coordY=-30f;
					coordW=100;
					coordH=100;
				}
				else
				{
					coordX=500f;
					coordY=-20f;
					coordW=100;
					coordH=100;
				}
			}
			if(resolutionRaport=="1.3")
			{
				coordX=510f;
				coordY=-14f;
				coordW=100;
				coordH=100;
			}
			if(resolutionRaport=="1.5")
			{
				coordX=470f;
				coordY=-13.5f;
				coordW=100;
				coordH=100;
			}
			if(resolutionRaport=="1.6")
			{
				coordX=480f;
				coordY=-10f;
				coordW=120;
				coordH=120;
			}
			if(resolutionRaport=="1.7")
			{
				coordX=528f;
				coordY=-10f;
				coordW=120;
				coordH=120;
			}
		
			if(Application.loadedLevelName!="C02L02_cutscene_08"){
				GUI.skin=CutscenesGUISkin;
				if(GUI.Button(new Rect(coordX-75,coordY+20,coordW+50,50),"SKIP"))
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
					Object.Instantiate(Resources.Load("Tranzitie Laterala"));
					skipButtonPressed=true;					
				}
				GUI.skin=CutscenesSkipArrowsSkin;
			}
		}
		
		GUISizer.EndGUI();
	}
	public void OnStartAmbientalMusic()
	{
		if(ambientMusicClip!=null)
		{
			if(!ambientMusicWasStarted)
			{
				ambientMusicWasStarted=true;
			}
		}
	}
	
}
