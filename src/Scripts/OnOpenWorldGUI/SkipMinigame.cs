/*
 * Routes taps in minigame scenes to a skip confirmation and an in-game menu, and ends the current
 * minigame when the skip is confirmed. Update runs only in scenes whose name contains "Mini". Each
 * frame it re-enables the MenuButton collider and raises the GUI panel holder when no click
 * blocker is needed. On Fire1 it refreshes blockSkipButton, then casts a ray from Main Camera, and
 * the first collider hit decides the action. A "zzzBubble" hit opens the ConfirmDialog prefab
 * through showSkipDialog, a later "SkipYes" hit runs skipMinigameFct, which picks each scene's
 * finish routine by exact level name, and "SkipNo" fades the dialog out; OnGUI draws a separate
 * immediate-mode prompt gated by skipMiniGameOnScene.
 */
using UnityEngine;

public class SkipMinigame : MonoBehaviour {
	
	/// <summary>
	/// Background drawn behind the OnGUI skip prompt.
	/// </summary>
	public Texture2D	levelTriggerPannelTexture;
	public GUISkin		tempSomethingSkin;
	
	// Declare variables above the Start function, so they can 
	// be seen by the other functions in the script.
	
	private bool skipMiniGameOnScene		= false;

	/// <summary>
	/// ConfirmDialog instance created by showSkipDialog; skipMinigameFct destroys it, while SkipNo
	/// only fades it through FadeInOutPopup.
	/// </summary>
	private GameObject skipPanel;
	/// <summary>
	/// Set by showSkipDialog; while true, SkipYes and SkipNo hits are acted on.
	/// </summary>
	private bool skipPanelIsActive= false;
	
	/// <summary>
	/// When true, both the skip bubble and the menu button are suppressed. The value set in Start
	/// is replaced by refreshBlockSkipButtonStatus before every click that Update handles.
	/// </summary>
	public bool blockSkipButton=false;
	
	void Start()
	{
		blockSkipButton=true;
	}
	
	/// <summary>
	/// Blocks skipping once the current minigame reports it has finished. The puzzle scenes read
	/// PuzzleManager.isFinished and MiniGame_05 reads SliderManager.finished, both on the
	/// "Director" object; every other scene is never blocked. GameObject.Find returns null when no
	/// "Director" exists, so those scenes need one.
	/// </summary>
	public void refreshBlockSkipButtonStatus()
	{
		if (Application.loadedLevelName=="MiniGame_01" || Application.loadedLevelName=="MiniGame_02" || Application.loadedLevelName=="MiniGame_04" 
			|| Application.loadedLevelName=="MiniGame_06" || Application.loadedLevelName=="MiniGame_09" || Application.loadedLevelName=="MiniGame_11"
			|| Application.loadedLevelName=="MiniGame_13" || Application.loadedLevelName=="MiniGame_15")
		{
			GameObject director = GameObject.Find("Director");
			blockSkipButton=director.GetComponent<PuzzleManager>().isFinished;
		}
		else
		if (Application.loadedLevelName=="MiniGame_05")
		{
			GameObject director = GameObject.Find("Director");
			blockSkipButton=director.GetComponent<SliderManager>().finished;
		}
		else
			blockSkipButton=false;
	}

	void Update()
	{
		if (Application.loadedLevelName.Contains("Mini"))
		{
			// GameObject.Find returns null when no active "MenuButton" exists, and the empty catch
			// swallows the resulting exception so the rest of Update still runs.
			try
			{
				if(GameObject.Find("MenuButton").collider.enabled==false)
					GameObject.Find("MenuButton").collider.enabled=true;
			}
			catch
			{
				
			}
		
			if (GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered()==false 
				&& Application.loadedLevelName.Contains("Mini"))
			{
				GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().RaiseGUIPannelHolder();
			}
			
			if (Input.GetButtonDown("Fire1")) 
			{
				// Refreshing right before hit testing means a minigame that has just finished can
				// no longer be skipped, or have its menu opened, on this click.
				refreshBlockSkipButtonStatus();
				
				RaycastHit hit;
				// Physics.Raycast reports only the nearest collider, so overlapping buttons
				// resolve to the one in front.
				Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit))
				{
					// This branch needs a level name containing "MiniGame", which is stricter than
					// the outer "Mini" test, plus no open dialogue and no click blocker.
					if (Application.loadedLevelName.Contains("MiniGame")
						&& DialogueManager.thisEnabled==false
						&& GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered()==false)
					{
						// IndexOf(...)==0 is a prefix test, so any collider whose name starts with
						// "zzzBubble" counts; LoadHint.isLoadedSkip must also be set.
						if (GameObject.Find("Main Camera").GetComponent<LoadHint>().isLoadedSkip
							&& blockSkipButton==false
							&& hit.collider.name.IndexOf("zzzBubble")==0)
						{
							Debug.Log(hit.collider.name+" "+GameObject.Find("SkipSign").animation["Hint_Skip_Rotate"].speed);
							// The dialog opens only while the Hint_Skip_Rotate state's speed is
							// exactly 0; clicks while it is nonzero are ignored.
							if (GameObject.Find("SkipSign").animation["Hint_Skip_Rotate"].speed==0)
							{
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								GameObject.Find("SkipSign").GetComponent<SkipTextAnimationController>().Play();
								showSkipDialog();
							}
						}
						// The dialog buttons are world colliders, found by the same ray and
						// matched by name prefix.
						if (skipPanelIsActive)
						{
							if (hit.collider.name.IndexOf("SkipYes")==0)
							{
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								skipMinigameFct();
							}
							if (hit.collider.name.IndexOf("SkipNo")==0)
							{
								// Rewinds the skip sign and fades the panel out rather than
								// destroying it.
								GameObject.Find("SkipSign").GetComponent<SkipTextAnimationController>().GotoStart();
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								skipPanel.GetComponent<FadeInOutPopup>().fadeOut=true;
							}
						}
					}
					
					// The menu button needs an exact name match and is also suppressed by
					// blockSkipButton.
					if (Application.loadedLevelName.Contains("Mini")
						&& DialogueManager.thisEnabled==false
						&& blockSkipButton==false
						&& hit.collider.name=="MenuButton")
					{
						GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().enabled=true;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
						GameObject in_game_menu=(GameObject)Instantiate(Resources.Load("IngameMainMenu"));
					}
				}
			}
		}
	}
	

	/// <summary>
	/// Instantiates the dialog, then finds "SkipText" by name in the scene, so the prefab's text
	/// object must carry that name and no other active "SkipText" may be found first.
	/// </summary>
	private void showSkipDialog()
	{
		skipPanel=(GameObject)Instantiate(Resources.Load("ConfirmDialog"));
		GameObject.Find("SkipText").GetComponent<TextMesh>().text="Are you sure you want to\n skip this puzzle?";
		skipPanelIsActive=true;
	}	

	
	/// <summary>
	/// Stops this object's AudioSource, notifies LoadHint, then calls the finish routine that
	/// matches the exact level name. Scenes 00/03/07/10/12/14 go to SpotDifferenceManager,
	/// 01/02/04/06/09/11/13/15 to PuzzleManager, 05 to SliderManager and 08 to the static
	/// SectionBCookingScript.CookingOver. Scenes 16–20 go to components on a holder object. A name
	/// outside these lists gets only the audio stop and the LoadHint call. The panel is destroyed
	/// last.
	/// </summary>
	void skipMinigameFct()
	{
		audio.clip=null;
		audio.Stop();
		
		GameObject.Find("Main Camera").GetComponent<LoadHint>().SkipClicked();
		
		if (Application.loadedLevelName=="MiniGame_00" || Application.loadedLevelName=="MiniGame_03" || Application.loadedLevelName=="MiniGame_07" || 
			Application.loadedLevelName=="MiniGame_10" || Application.loadedLevelName=="MiniGame_12" || Application.loadedLevelName=="MiniGame_14")
		{
			GameObject director = GameObject.Find("Director");
			director.GetComponent<SpotDifferenceManager>().callGameManagerFinishedFunctions();
		}
		
		if (Application.loadedLevelName=="MiniGame_01" || Application.loadedLevelName=="MiniGame_02" || Application.loadedLevelName=="MiniGame_04" 
			|| Application.loadedLevelName=="MiniGame_06" || Application.loadedLevelName=="MiniGame_09" || Application.loadedLevelName=="MiniGame_11"
			|| Application.loadedLevelName=="MiniGame_13" || Application.loadedLevelName=="MiniGame_15")
		{
			GameObject director = GameObject.Find("Director");
			director.GetComponent<PuzzleManager>().callGameManagerFinishedFunctions();
		}
		
		if (Application.loadedLevelName=="MiniGame_05")
		{
			GameObject director = GameObject.Find("Director");
			director.GetComponent<SliderManager>().callGameManagerFinishedFunctions();
		}
		
		if (Application.loadedLevelName=="MiniGame_08")
		{
			SectionBCookingScript.CookingOver();
		}
		
		if (Application.loadedLevelName=="MiniGame_16")
		{
			GameObject.Find("ScriptsHolder").GetComponent<FireMiniameManager>().SkipPressed();
		}
		
		if (Application.loadedLevelName=="MiniGame_17")
		{
			GameObject.Find("ScriptsHolder").GetComponent<StartTheFire>().SkipPressed();
		}
		
		if(Application.loadedLevelName=="MiniGame_18")
		{
			GameObject.Find("ScriptsHolder").GetComponent<ShoesMinigame>().FinishLevel();
		}
		
		if(Application.loadedLevelName=="MiniGame_19")
		{
			// This scene's component is looked up under "ScriptHolder", not "ScriptsHolder" as in
			// scenes 16–18 and 20.
			GameObject.Find("ScriptHolder").GetComponent<BooksMinigameScript>().FinishLevel();
		}
		
		if(Application.loadedLevelName=="MiniGame_20")
		{
			GameObject.Find("ScriptsHolder").GetComponent<MirrorMinigameManager>().SkipPressed();
		}
		
		skipMiniGameOnScene=false;
		Destroy(skipPanel);
	}
	
	/// <summary>
	/// Immediate-mode prompt, laid out in fixed coordinates after GUISizer.BeginGUI. Its Yes button
	/// repeats only the part of the skip dispatch that covers scenes 00–15, not 16–20, and destroys
	/// no panel; No just clears skipMiniGameOnScene.
	/// </summary>
	void OnGUI()
	{	
		GUISizer.BeginGUI();

		GUI.skin = tempSomethingSkin;
		
		if (skipMiniGameOnScene==true) 
		{
			GUI.DrawTexture(new Rect(224.9f,300.0f,550.0f,200.0f),levelTriggerPannelTexture);
			GUI.Label(new Rect(249.5f,312.0f,500.0f,300.0f),"Skip level "+Application.loadedLevelName+" ?");
			
			if (GUI.Button(new Rect(357.0f,400.0f,100.0f,50.0f),"Yes"))
			{
				audio.clip=null;
				audio.Stop();
				
				GameObject.Find("Main Camera").GetComponent<LoadHint>().SkipClicked();
				
				if (Application.loadedLevelName=="MiniGame_00" || Application.loadedLevelName=="MiniGame_03" || Application.loadedLevelName=="MiniGame_07" || 
					Application.loadedLevelName=="MiniGame_10" || Application.loadedLevelName=="MiniGame_12" || Application.loadedLevelName=="MiniGame_14")
				{
					GameObject director = GameObject.Find("Director");
					director.GetComponent<SpotDifferenceManager>().callGameManagerFinishedFunctions();
				}
		
				if (Application.loadedLevelName=="MiniGame_01" || Application.loadedLevelName=="MiniGame_02" || Application.loadedLevelName=="MiniGame_04" 
					|| Application.loadedLevelName=="MiniGame_06" || Application.loadedLevelName=="MiniGame_09" || Application.loadedLevelName=="MiniGame_11"
						|| Application.loadedLevelName=="MiniGame_13" || Application.loadedLevelName=="MiniGame_15")
				{
					GameObject director = GameObject.Find("Director");
					director.GetComponent<PuzzleManager>().callGameManagerFinishedFunctions();
				}
				
				if (Application.loadedLevelName=="MiniGame_05")
				{
					GameObject director = GameObject.Find("Director");
					director.GetComponent<SliderManager>().callGameManagerFinishedFunctions();
				}
				
				if (Application.loadedLevelName=="MiniGame_08")
				{
					SectionBCookingScript.CookingOver();
				}
				
				
				
				skipMiniGameOnScene=false;
			}
			
			if (GUI.Button(new Rect(535.0f,400.0f,100.0f,50.0f),"No"))
			{
				skipMiniGameOnScene=false;
			}
		}
		
	}
}
