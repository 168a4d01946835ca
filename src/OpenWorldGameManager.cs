/*
 * Runs the game's scene flow as a per-frame state machine. Start clears the flags, and each Update
 * then checks them in a fixed order: find the shared scene objects, apply stored settings, open
 * the main menu, load the saved level, pass through an empty scene before each next level, and
 * then create or read the player's per-level save XML. Many flags are static, so other scripts can
 * raise them (mainMenuStartGameFlag, stageCompleted, refreshHorizontalGUIObjectTextList) and this
 * manager reacts on its next Update. Level kinds are told apart only by substrings of the level
 * name, such as "MiniGame", "cutscene" and "MainMenu". While a transition or dialogue runs, a
 * click blocker found by name stops input.
 */
using UnityEngine; 
using System;
using System.Collections.Generic;

public class OpenWorldGameManager : MonoBehaviour {

	public TextAsset balancingXML;
	public GUISkin tempSomethingSkin;
	
	public static List<BalancingDificultyTemplate> balancingData = new List<BalancingDificultyTemplate>();
	public static List<string> profileOptionWarning;	

	/// <summary>
	/// These three flags hand off between the extras screen and the main menu. extrasLevelLoaded
	/// triggers the hiding of the menu objects, extraPanelIsLoaded enables the MenuButton raycast,
	/// and returningFromExtras triggers the restore branch at the top of Update.
	/// </summary>
	public static bool extraPanelIsLoaded = false;
	public static bool returningFromExtras = false;
	public static bool extrasLevelLoaded = false;
	public bool minigameStartedFromExtras = false;
	/// <summary>
	/// thisInitialized is set only at the end of Start and thisObjectsReferencesDone only after
	/// ReferenceGlobalObjects. Together they make Update find the scene objects before any branch
	/// that uses gUIPannelHolderReference or clickBlockerReference.
	/// </summary>
	private bool thisInitialized;
	private bool thisObjectsReferencesDone;
	/// <summary>
	/// currentGameLevelLoaded keeps LoadFirstSavedGameLevel to a single run per start request.
	/// currentGameLevelInitialized marks a level whose post-load setup is still waiting on
	/// timer_CurrentGameLevelInitialized.
	/// </summary>
	public bool currentGameLevelLoaded;
	private bool currentGameLevelInitialized;
	private bool mainMenuLoaded;
	/// <summary>
	/// These two flags are mutually exclusive phases of a level's save data. The creating phase
	/// ends by calling LoadLevelStateAndPropreties, which starts the reading phase. The reading
	/// phase ends once both XML lists are parsed.
	/// </summary>
	private bool thisIsCreatingNewUserSaveGameXML;
	private bool thisIsReadingSavedUserSaveGameXML;
	
	
	/// <summary>
	/// The load methods reset this flag, so each loaded minigame shows its "Begin" dialogue only
	/// once.
	/// </summary>
	private bool miniGameDialogueStarted;
	
	/// <summary>
	/// Read in Update once a current user with a DificultySetting other than -1 exists. Start
	/// resets it, so the check runs again when the manager restarts.
	/// </summary>
	public static bool difficultySettingsRead = false;
	public static bool mainMenuStartGameFlag = false;
	public static bool refreshHorizontalGUIObjectTextList = false;
	public static bool stageCompleted = false;
	

	private string [] levelsOrder;
	public string loadedLevelName;
	string requestedLoadLevelName;
	int difficulty = 1;
	
	/// <summary>
	/// Either "Begin" or null. It is passed as the level status to the start/end dialogue and
	/// cleared right after use.
	/// </summary>
	private string projectLevelStatus;	
	
	public static bool crossingWordEnabled = false;	
	
	/// <summary>
	/// Filled from destination slots 0 to 4 of the current level's entry. Only go_InspectOption is
	/// read in this class, by AutomaticNextLevel.
	/// </summary>
	private string go_LeftOption, go_RightOption, go_UpOption, go_DownOption, go_InspectOption;
	
	/// <summary>
	/// Both timers grow by a fixed 0.1 per Update rather than by elapsed time, so the waits are
	/// counted in frames. The empty scene lasts about six frames (0 up to 0.5) and level setup
	/// about eleven (0 up to 1.0), give or take one frame from float rounding.
	/// </summary>
	private float timer_EmptyGameScenePresentOnStage;
	private float timer_CurrentGameLevelInitialized;
	
	/// <summary>
	/// These settings are static so the options menu and SetLoadedValues can change them. The prev_
	/// copies hold the values last applied, and CheckAndApplyProjectSettings acts only when a
	/// setting differs from its copy.
	/// </summary>
	public static float managerGamaCorrection; 
	public static float managerContrastCorrection = 0.0f;           
	public static float managerQualitySettings;
	public static string managerLanguageSetting;
    public static bool managerCursor = false;    
	public static bool managerWideScreen;
    public static bool managerFullScreen;
    static private bool prev_managerWideScreen;
    static private bool prev_managerCursor;
    static private bool prev_managerFullScreen;
	
	
	private bool emptyGameSceneLoaded;
	
	private bool projectNewLevelForCurrentUserValue;	
	
	
	/// <summary>
	/// projectLocationAndDestination_Holder must be set before a level change. LoadNextGameLevel
	/// does nothing while it is null, and ReadCurrentLevelPosibleDestinations reads it without a
	/// null check.
	/// </summary>
	public static ProjectLocationAndDestinationSetup_Loader projectLocationAndDestination_Holder;
	public static ProjectUserDetails_Loader projectUserDetails_Holder;
	public static ProjectUserDetails_Template projectUserDetail_CurrentUser;
	
	/// <summary>
	/// These are found by name in ReferenceGlobalObjects. GameObject.Find only returns active
	/// objects, so each one must be active at that moment or it stays null.
	/// </summary>
	private GameObject gUIPannelHolderReference;
	public static GameObject objectTextPannelReference;
	public static GameObject objectShapePannelReference;
	public static GameObject clickBlockerReference;
	
	/// <summary>
	/// Holds the fade colour between the two fade methods. Each call overwrites it from
	/// textArrowLeft's current material, so the fade progress is really kept in that material.
	/// </summary>
	private Color objectsColor;
	private Color objectsTextColor;
	
	/// <summary>
	/// Loaded lazily by Update once InstantiateXML_Logic reports it is initialised. While it is
	/// null, the minigame "Begin" dialogue is not started.
	/// </summary>
	private List<ProjectCustomDialogues_Template> projectCustomDialogues_List;
	
	public int tempActiveRandomObjCount;
	public int tempActiveRandomPairObjCount; 
	
	private GameObject bookHolderReference;
	
	/// <summary>
	/// Resets every per-session flag and timer. The static flags are reset as well, so values left
	/// over from a previous manager instance do not carry over.
	/// </summary>
	void Start ()
	{
		loadedLevelName = null;
		go_LeftOption = null;
		go_RightOption = null;
		go_UpOption = null;
		go_DownOption = null;
		go_InspectOption = null;
		
		// This default is only the value LoadNextGameLevel would load if no RequestChangeLevel
		// came first. RequestChangeLevel normally overwrites it.
		requestedLoadLevelName = "CP00L00_cutscene_10";	
		
		miniGameDialogueStarted = false;
		
		projectLevelStatus = null;
		
		currentGameLevelLoaded = false;
		currentGameLevelInitialized = false;
		
		emptyGameSceneLoaded = false;
		
		projectNewLevelForCurrentUserValue = false;
		mainMenuLoaded = false;		
		thisObjectsReferencesDone = false;
		thisIsCreatingNewUserSaveGameXML = false;
		thisIsReadingSavedUserSaveGameXML = false;
		difficultySettingsRead = false;
		mainMenuStartGameFlag = false;
		refreshHorizontalGUIObjectTextList = false;
		stageCompleted = false;
		
		timer_EmptyGameScenePresentOnStage = 0.0f;
		timer_CurrentGameLevelInitialized = 0.0f;
		
	// These defaults last only until ReadAndSetAplicationStoredValues runs in Update and loads the
	// stored values.
	managerGamaCorrection = 0.5f;
	managerContrastCorrection = 0.0f;
		
		profileOptionWarning = new List<string>();
		
		// Set last, because Update does nothing that depends on initialisation until this flag is
		// true.
		thisInitialized = true;
		Screen.showCursor = true;
	}
	
	/// <summary>
	/// Moves the GUI panel down 0.05 per call until it reaches -3. A step can pass -3 by up to
	/// 0.05, and the following call then sets it to exactly -3. Starting from y = 0, it takes about
	/// 60 calls.
	/// </summary>
	public void LowerGUIPannelHolder()
	{
		if(gUIPannelHolderReference.transform.localPosition.y> -3.0f)
		{
		gUIPannelHolderReference.transform.localPosition = (new Vector3(gUIPannelHolderReference.transform.localPosition.x, gUIPannelHolderReference.transform.localPosition.y - 0.05f,gUIPannelHolderReference.transform.localPosition.z));
		}else
		{
		gUIPannelHolderReference.transform.localPosition = (new Vector3(gUIPannelHolderReference.transform.localPosition.x,-3.0f,gUIPannelHolderReference.transform.localPosition.z));
		}
	}
	
	/// <summary>
	/// Moves the GUI panel up 0.15 per call until it reaches 0, so 20 calls bring it up from -3.
	/// While a cutscene started from the diary is active, the call does nothing.
	/// </summary>
	public void RaiseGUIPannelHolder()
	{
		if(!StartCutsceneFromDiary.startFromDiary){
		if(gUIPannelHolderReference.transform.localPosition.y<0.0f)
		{	
		gUIPannelHolderReference.transform.localPosition = (new Vector3(gUIPannelHolderReference.transform.localPosition.x,gUIPannelHolderReference.transform.localPosition.y + 0.15f,gUIPannelHolderReference.transform.localPosition.z));
		}else
		{
		gUIPannelHolderReference.transform.localPosition = (new Vector3(gUIPannelHolderReference.transform.localPosition.x,0.0f,gUIPannelHolderReference.transform.localPosition.z));
		}
		}
	}
	
	void Update ()
	{
		// Settings are applied first, so a resolution or cursor change made in the previous frame
		// takes effect before any scene logic runs.
		CheckAndApplyProjectSettings();

		// Runs on the first frame back in MainMenu after leaving the extras screen. It hides the
		// GUI panel, shows the book, and sets the dialogue flags to "finished and disabled".
		if(Application.loadedLevelName == "MainMenu" && !extrasLevelLoaded && returningFromExtras)
		{

			gUIPannelHolderReference.transform.position = new Vector3(gUIPannelHolderReference.transform.position.x, -3.0f, gUIPannelHolderReference.transform.position.z);
			gUIPannelHolderReference.SetActiveRecursively(false);
			bookHolderReference.SetActiveRecursively(true);
			DialogueManager.dialogueManagerActionCompleted = true;
			DialogueManager.fadeInDialoguesRequested = false;           
      		DialogueManager.thisEnabled = false;
			returningFromExtras = false;
			extraPanelIsLoaded = false;
		}

		// A one-shot step for when the extras level arrives. The GUI panel holder is shown, but
		// its hint, help, text and shape children and the book are hidden, leaving only the extras
		// controls.
		if(extrasLevelLoaded)
		{
            GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;
			gUIPannelHolderReference.SetActiveRecursively(true);
            
            GameObject.Find("TextContainer").SetActiveRecursively(false);            
            GameObject.Find("MenuSquares").SetActiveRecursively(false);
			GameObject.Find("Book_Holder").SetActiveRecursively(false);
			GameObject.Find("hintContainer").SetActiveRecursively(false);
			GameObject.Find("HelpButton").SetActiveRecursively(false);
			GameObject.Find("Book Particle System").SetActiveRecursively(false);

			extraPanelIsLoaded = true;
			extrasLevelLoaded = false;
		}	
		
		// In "Mini" levels the text arrows are moved 1000 units to each side, out of view, on
		// every frame. The try/catch absorbs the NullReferenceException that Find causes when an
		// arrow is absent.
		if(Application.loadedLevelName.Contains("Mini"))
		{

			try{
			GameObject.Find("textArrowLeft").transform.localPosition = new Vector3(-1000.746460f,-1.97f,12.08f);
			}catch{}
			try{
			GameObject.Find("textArrowRight").transform.localPosition = new Vector3(1000.7657f, -1.97f, 12.08f);
			}catch{}
		
		}
		
		if(thisInitialized && !thisObjectsReferencesDone)
		{
			ReferenceGlobalObjects();
			thisObjectsReferencesDone = true;
		}
		

		// Runs once, after the scene objects are found. Stored settings are loaded before the
		// cursor is set and the main menu is requested.
		if(thisObjectsReferencesDone && !mainMenuLoaded)
		{
			ReadAndSetAplicationStoredValues();
			if(HardwareCursorManager.thisInitialised){	
			HardwareCursorManager.SetCursorArrow();
			}			
			DisableClickBlocker();
			LoadMainMenuLevel();
			ShowHideGlobalObjects();
			mainMenuLoaded = true;
		}

		if(projectUserDetail_CurrentUser != null && !difficultySettingsRead && projectUserDetail_CurrentUser.DificultySetting != -1)
		{	
			TempLoadDiffSettingsFromXML();
			difficultySettingsRead = true;	
		}
	
	
		// mainMenuStartGameFlag is not set in this class. Once it is, the user's saved location is
		// loaded a single time, and currentGameLevelLoaded is cleared again only when a level
		// setup finishes on MainMenu.
		if(thisInitialized && !currentGameLevelLoaded && mainMenuStartGameFlag)
		{
			LoadFirstSavedGameLevel();
			currentGameLevelLoaded  = true;
		}
		
		// EmptyGameScene is held for a few frames before the requested level loads. The camera is
		// moved back to (0, 0, -30) first so that the new level starts from a known view.
		if(emptyGameSceneLoaded)
		{
			if(timer_EmptyGameScenePresentOnStage < 0.5f)
			{
				timer_EmptyGameScenePresentOnStage += 0.1f;
			}else
			{
				emptyGameSceneLoaded = false;
				GameObject.Find("Main Camera").transform.position = new Vector3(0.0f, 0.0f, -30.0f);
				
				LoadNextGameLevel();
			}
		}
		
		// Post-load setup after about eleven frames. Playable levels (anything but minigames,
		// cutscenes, MainMenu and MenuCredits) toggle the camera scripts back on. The destinations
		// and the saved location are then updated. For MainMenu, the start flags are cleared
		// instead, so the game can be started again.
		if(currentGameLevelInitialized)
		{
			if(timer_CurrentGameLevelInitialized<1.0f)
			{
				timer_CurrentGameLevelInitialized += 0.1f;
			}else
			{
				
				if((!loadedLevelName.Contains("MiniGame") && !loadedLevelName.Contains("cutscene") && !loadedLevelName.Contains("MainMenu") && !loadedLevelName.Contains("MenuCredits"))){
					SwichMainCameraScripts();
				}
			
				ShowHideGlobalObjects();
				ReadCurrentLevelPosibleDestinations();
				if(loadedLevelName != "MainMenu"){
					ProjectCurrentUserManager.SaveCurrentUserLocationInfo(loadedLevelName);
				}else{
					currentGameLevelLoaded = false;
					mainMenuStartGameFlag = false;
				}
				currentGameLevelInitialized = false;
			}
		}

		if(loadedLevelName.Contains("MiniGame") && projectCustomDialogues_List != null && !CheckIfClickBlockerIsRequered() && !miniGameDialogueStarted) //daca suntem in lvl de minigame, dialogurile custom sunt instantiate si nu e blocker activ => apelam dialog de inceput minigame
		{
			CustomCallShowDialogue_StartEndLevel("Begin");
			miniGameDialogueStarted = true;
		}
		
		// The help text is shown when either the requested name or Unity's loaded name is a
		// minigame. The two can differ while EmptyGameScene is on screen.
		if(UnityEngine.Application.loadedLevelName.Contains("MiniGame") || loadedLevelName.Contains("MiniGame"))
		{
			if( !DialogueManager.thisEnabled && !CheckIfClickBlockerIsRequered()){
				TempShowMiniGameHelpText();	
			}
		}

			// In "Mini" levels the help text is hidden while a dialogue, a transition or the
			// DialogueAccept collider is active. Elsewhere it is hidden always. The try blocks
			// absorb errors from objects that are missing.
			if(UnityEngine.Application.loadedLevelName.Contains("Mini"))
			{
			try
			{
				if( DialogueManager.thisEnabled || CheckIfClickBlockerIsRequered() || GameObject.Find("DialogueAccept").GetComponent<BoxCollider>().enabled){
					if(gUIPannelHolderReference.active)
						{
						 TempHideMiniGameHelpText();	
						}
				}
			}catch{
			
			}
			}else{
			try{	
			TempHideMiniGameHelpText();
			}catch{
				
			}
			}
		
		if(projectCustomDialogues_List == null && InstantiateXML_Logic.thisInitialised) //daca dialoguri custom nu sunt instatiate si e deja functie read si instatiere scoasa in fct
		{
			projectCustomDialogues_List = ProjectCurrentUserManager.LoadProjectCustomDialogues("ProjectCustomDialogues");	
		}

		// For a level the user has not visited, this waits until NewLocationReadHiddenObjectRoom
		// has parsed the scene. It then writes the user's level XML, records "<user>_<level>" as
		// saved, and switches to the reading path, so new and revisited levels are set up the same
		// way.
		if(thisIsCreatingNewUserSaveGameXML && NewLocationReadHiddenObjectRoom.sceneActiveObjArray != null && NewLocationReadHiddenObjectRoom.thisParseRoomObjectsFinished)
		{
			thisIsCreatingNewUserSaveGameXML = false;

			InstantiateXML_Logic.ProjectUserDetails_Loader_CreateUserLevelSaveGame(projectUserDetail_CurrentUser.UserName,loadedLevelName,NewLocationReadHiddenObjectRoom.sceneActiveObjArray);

			ProjectCurrentUserManager.AddSavedGameLocations(projectUserDetail_CurrentUser.UserName + "_" + loadedLevelName);

			Camera.mainCamera.GetComponent<NewLocationReadHiddenObjectRoom>().enabled = false;		
			
			LoadLevelStateAndPropreties();
		}

		// Each XML list is requested only while it is still null, so the loads start once. The
		// branch finishes only when both readers report parsing done and both lists exist. The
		// lists then go to the GUI text list and the interaction script, and both readers are
		// disabled.
		if(thisIsReadingSavedUserSaveGameXML)
		{
			if(LoadedLocationReadHiddenObjectRoom.usedObjectListFromXML == null)
			{
				LoadedLocationReadHiddenObjectRoom.CleanAndSetLevel(ProjectCurrentUserManager.LoadCurrentUserSavedGameLocationFile(loadedLevelName) );
			}

			if(projectCustomDialogues_List == null && InstantiateXML_Logic.thisInitialised) //daca dialoguri custom nu sunt instatiate si e deja functie read si instatiere scoasa in fct
			{
				projectCustomDialogues_List = ProjectCurrentUserManager.LoadProjectCustomDialogues("ProjectCustomDialogues");	
			}
		
			if(LoadedLocationReadHiddenLevelObjectPropreties.hiddenObjectListFromXML == null)
			{
				
				LoadedLocationReadHiddenLevelObjectPropreties.LoadHiddenLevelObjectPropreties(ProjectCurrentUserManager.LoadCurrentHiddenLevelObjectPropreties(loadedLevelName));
				
			}

			if(LoadedLocationReadHiddenObjectRoom.thisParseRoomObjectsFinished && LoadedLocationReadHiddenObjectRoom.usedObjectListFromXML != null && LoadedLocationReadHiddenLevelObjectPropreties.thisParseRoomObjectsFinished && LoadedLocationReadHiddenLevelObjectPropreties.hiddenObjectListFromXML != null)
			{
				if(GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().enabled){
					HorizontalGUIObjectTextList.ResetGuiLogic();
				}


				HorizontalGUIObjectTextList.StartHiddenObjectMode(LoadedLocationReadHiddenObjectRoom.usedObjectListFromXML, LoadedLocationReadHiddenLevelObjectPropreties.hiddenObjectListFromXML);
				HiddenObjectLevelUserInteraction.RecieveActiveObjectList(LoadedLocationReadHiddenObjectRoom.usedObjectListFromXML, LoadedLocationReadHiddenLevelObjectPropreties.hiddenObjectListFromXML);
				Camera.mainCamera.GetComponent<LoadedLocationReadHiddenLevelObjectPropreties>().enabled = false;	
				Camera.mainCamera.GetComponent<LoadedLocationReadHiddenObjectRoom>().enabled = false;				
				thisIsReadingSavedUserSaveGameXML = false;
				

					
				
			}
          
		}
		// Runs after FadeInHiddenStageObjectPannels finishes, but not in Mini or MainMenu levels
		// and not while a transition blocks clicks. It rebuilds the object text list, then saves
		// the remaining objects and the hint timer.
		if(refreshHorizontalGUIObjectTextList && !loadedLevelName.Contains("Mini") && !Application.loadedLevelName.Contains("Mini") && !CheckIfClickBlockerIsRequered() && !loadedLevelName.Contains("MainMenu") && !Application.loadedLevelName.Contains("MainMenu"))
		{
		HorizontalGUIObjectTextList.StartHiddenObjectMode(LoadedLocationReadHiddenObjectRoom.usedObjectListFromXML, LoadedLocationReadHiddenLevelObjectPropreties.hiddenObjectListFromXML);
		ProjectCurrentUserManager.SaveCurrentUserSavedGameLocationFile(loadedLevelName, HiddenObjectLevelUserInteraction.activeObjectListForGUIText);
		refreshHorizontalGUIObjectTextList = false;
			ProjectCurrentUserManager.SaveUserHintTimer(LoadHint.timePassedHint);
		}
		
		// stageCompleted is a one-shot request, cleared before AutomaticNextLevel runs so that the
		// level change starts only once.
		if(stageCompleted)
		{
			stageCompleted = false;
			AutomaticNextLevel();
		}
		
		// CheckIfClickBlockerIsRequered switches the blocker on or off as a side effect. It is
		// also called inside several conditions above, so it can run more than once per frame.
		if(!DialogueManager.thisEnabled){
			CheckIfClickBlockerIsRequered();
		}

		// On the extras screen, a click whose ray hits a collider named "MenuButton" sets
		// returningFromExtras and spawns the in-game main menu from Resources.
		if(extraPanelIsLoaded)
		{
			if(Input.GetButtonDown("Fire1"))
			{
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.collider.name == "MenuButton")
					{
						returningFromExtras = true;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1.0f,false);
						GameObject MainMenu_Holder = (GameObject)Instantiate(Resources.Load("IngameMainMenu"));	
					}		
				}
			}
		}


		
	}
	
	private void TempLoadDiffSettingsFromXML()
	{
	}
	
	
	
	/// <summary>
	/// Each setting is compared with its prev_ copy and applied only when it has changed, so this
	/// method is cheap to call every frame.
	/// </summary>
	private void CheckAndApplyProjectSettings()
	{
        // SetLoadedValues sets prev_managerCursor to the opposite of managerCursor, so this branch
        // always runs once right after the stored values load.
        if (managerCursor != prev_managerCursor)
        {
            HardwareCursorManager.SetCursorArrow();
            prev_managerCursor = managerCursor;
        }

        // Leaving fullscreen switches to a 1024x768 window and forces prev_managerWideScreen to
        // differ, so the widescreen block below runs in the same call. Entering fullscreen on a
        // "FLAT" monitor forces widescreen on in the same way.
        if (managerFullScreen!=prev_managerFullScreen)
        {
            if (!managerFullScreen)
            {
                Screen.SetResolution(1024, 768, false);
                managerWideScreen = false;
                prev_managerWideScreen = true;
            }
            else
            {
                DetectAndSetProjectResolution.resolutionSet = false;
                if (DetectAndSetProjectResolution.monitorType == "FLAT")
                {
                    managerWideScreen = true;
                    prev_managerWideScreen = false;
                }
                SetWideCRTScreen();
            }
            try
            {
                ZoomInOut03.resetInitStatus();
                CameraCollisionAdjust.resetInitStatus();
            }
            catch { }

			prev_managerFullScreen = managerFullScreen;
		}
		
		// A widescreen change sets the camera aspect again. ZoomInOut03.wideScreenEnabled is only
		// ever set to true here, never back to false.
		if(managerWideScreen!=prev_managerWideScreen)
		{

			if(managerWideScreen)
			{
				try{
				ZoomInOut03.wideScreenEnabled = true;
				}catch{}
			}
			SetWideCRTScreen();
			prev_managerWideScreen = managerWideScreen;
		}
	}


    /// <summary>
    /// Sets the main camera aspect from the settings and the platform. For screenRatio, 1920x1080
    /// gives "1.778" and then "1.7", 1024x768 gives "1.3", and 1280x1024 gives "1.2". The invariant
    /// culture keeps '.' as the separator, so float.Parse reads the value back correctly.
    /// </summary>
    private void SetWideCRTScreen()
    {
        String screenRatio = ((Convert.ToSingle(Screen.currentResolution.width)/Convert.ToSingle(Screen.currentResolution.height)).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture)).Substring(0, 3);

        if (managerWideScreen)
        {
            Camera.mainCamera.aspect = 1.77f;
        }
        else
        {
            // In the Windows editor a non-widescreen setting leaves the aspect unchanged.
            // Elsewhere, fullscreen uses the truncated monitor ratio and windowed mode uses 1.3.
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                if (managerFullScreen)
                {
                    Camera.mainCamera.aspect = float.Parse(screenRatio, System.Globalization.CultureInfo.InvariantCulture);
                }
                else Camera.mainCamera.aspect = 1.3f;
            }
        }

        // These platform checks run after the choice above and override it: iPhone always gets
        // 1.3, and fullscreen macOS on a 4:3 monitor gets 1.6.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Camera.mainCamera.aspect = 1.3f;
        }

        if (Screen.fullScreen && Application.platform == RuntimePlatform.OSXPlayer && screenRatio == "1.3")  Camera.mainCamera.aspect = 1.6f;
        
        try
        {
            ZoomInOut03.resetInitStatus();
            CameraCollisionAdjust.resetInitStatus();
        }
        catch
        {}

        DetectAndSetProjectResolution.cursorSet = false;
    }




	void OnGUI()
	{	
		GUI.skin = tempSomethingSkin;
		GUISizer.BeginGUI();	
		GUISizer.EndGUI();
	}
	
	/// <summary>
	/// If reading or applying the stored values throws, the exception is absorbed and the defaults
	/// from Start stay in place.
	/// </summary>
	private void ReadAndSetAplicationStoredValues()
	{
		try{
		SetLoadedValues(InstantiateXML_Logic.ReadAplicationStoredValues());
		}catch
		{}
	}

		/// <summary>
		/// Only the first stored template is used. If the template array is empty, an
		/// IndexOutOfRangeException reaches the caller's catch and no values change.
		/// </summary>
		static internal void SetLoadedValues(AplicationStoredValuesTemplateWriteObj arg0_AplicationValuesObject)
		{
		SoundManager.managerFxVolume = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppFXVolume;
		SoundManager.managerSoundVolume = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppSoundVolume;
		managerGamaCorrection = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppGammaCorrection;
		managerContrastCorrection = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppContrastCorrection;
		managerQualitySettings = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppQualitySettings;
		managerLanguageSetting = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppLanguageSetting;
		managerCursor = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppCursor;
		managerWideScreen = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppWideScreen;
        managerFullScreen = arg0_AplicationValuesObject.AplicationStoredValuesTemplates[0].AppFullScreen;
        prev_managerCursor = !managerCursor;
		}
	
	/// <summary>
	/// Writes only when the alpha is not already 0, so the per-frame calls from Update change
	/// nothing after the first hide.
	/// </summary>
	private void TempHideMiniGameHelpText()
	{
		Color alphaHelpText = GameObject.Find("HelpMiniGamesTextHolder").renderer.material.color;
		
		if(alphaHelpText.a != 0.0f)
		{
			alphaHelpText.a = 0.0f;
			GameObject.Find("HelpMiniGamesTextHolder").GetComponent<MeshRenderer>().material.color = alphaHelpText;
			GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = string.Empty;
		}
		
		
	}
	
	/// <summary>
	/// Matches either the requested or the loaded level name against fixed minigame names to choose
	/// the instruction text, then makes it fully opaque. For a minigame not listed, the previous
	/// text stays and becomes visible.
	/// </summary>
	public void TempShowMiniGameHelpText()
	{
		
		if(loadedLevelName == "MiniGame_00" || loadedLevelName == "MiniGame_03" || loadedLevelName == "MiniGame_07" || loadedLevelName == "MiniGame_12"
			|| loadedLevelName == "MiniGame_14" || loadedLevelName == "MiniGame_10"
			|| Application.loadedLevelName == "MiniGame_00" || Application.loadedLevelName == "MiniGame_03" || Application.loadedLevelName == "MiniGame_07" || Application.loadedLevelName == "MiniGame_12"
			|| Application.loadedLevelName == "MiniGame_14" || Application.loadedLevelName == "MiniGame_10")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Find the differences between the pictures.";	
		}
		if(loadedLevelName == "MiniGame_01"  || Application.loadedLevelName == "MiniGame_01")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Rotate the parts until they reach the correct position.";
		}
		if(loadedLevelName == "MiniGame_02" || Application.loadedLevelName == "MiniGame_02")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Recompose the picture by rotating and placing \n the pieces in the correct spot.";
		}
		if(loadedLevelName == "MiniGame_04" || Application.loadedLevelName == "MiniGame_04")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Arrange the text, by placing the words in the correct slot.";	
		}
		if(loadedLevelName == "MiniGame_05" || Application.loadedLevelName == "MiniGame_05")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Click on the lever to start the engine gauges. \n Press on the corresponding button when the needle is in the green area.";	
		}
		if(loadedLevelName == "MiniGame_06" || Application.loadedLevelName == "MiniGame_06")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Recompose the picture by rotating and placing \n the pieces in the correct spot.";				
		}
		if(loadedLevelName == "MiniGame_08" || Application.loadedLevelName == "MiniGame_08")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Following the instructions of the recipe, \n prepare the ingredients and cook the meal.";	
		}
		if(loadedLevelName == "MiniGame_09" || loadedLevelName == "MiniGame_11" || Application.loadedLevelName == "MiniGame_09" || Application.loadedLevelName == "MiniGame_11")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Arrange the text, by placing the words in the correct slot.";	
		}
		if(loadedLevelName == "MiniGame_13" || Application.loadedLevelName =="MiniGame_13")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Recompose the picture by rotating and placing \n the pieces in the correct spot.";	
		}
		if(loadedLevelName == "MiniGame_15" || Application.loadedLevelName =="MiniGame_15")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Click on the pieces of the puzzle to form the full picture. \n There is only one correct solution.";	
		}
		if(loadedLevelName == "MiniGame_16" || Application.loadedLevelName =="MiniGame_16")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Cut the wood by pressing the button when the axe is in the correct\n color area. The active button indicates the correct color.";
		}
		if(loadedLevelName == "MiniGame_17" || Application.loadedLevelName =="MiniGame_17")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Press on the red button when the match hovers over the match box.\n Light the fire.";
		}
		if(loadedLevelName == "MiniGame_18" || Application.loadedLevelName == "MiniGame_18")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Put each shoe back in the box by matching the shoe with the shape in the box.";
		}
		if(loadedLevelName == "MiniGame_19" || Application.loadedLevelName == "MiniGame_19")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Place the books on the shelf highlighted by the green border. Drag them\n to the correct location. You can reset the books pressing the reset button.";
		}
		if(loadedLevelName == "MiniGame_20" || Application.loadedLevelName == "MiniGame_20")
		{
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<TextMesh>().text = "Put the mirror pieces back together. \nClick on the pieces to drag them to the correct location.";
		}
		
		Color alphaHelpText = GameObject.Find("HelpMiniGamesTextHolder").renderer.material.color;
		alphaHelpText.a = 1.0f;
		GameObject.Find("HelpMiniGamesTextHolder").GetComponent<MeshRenderer>().material.color = alphaHelpText;	
	}
	
	/// <summary>
	/// Returns true only when a "Tranzitie Frontala" or "Tranzitie Laterala" clone exists; a
	/// missing one makes the name access throw, which is caught. Without a transition, a finished
	/// dialogue may start the level's custom dialogue, and the blocker then follows whether the
	/// dialogue has completed.
	/// </summary>
	public bool CheckIfClickBlockerIsRequered() //fct preia din fcp sau din openworld pentru fiecare level si verifica daca dialogurile s-au terminat.
	{
		bool decision = false;
		try{
		GameObject.Find("Tranzitie Frontala(Clone)").name = GameObject.Find("Tranzitie Frontala(Clone)").name;
		decision = true;
		}catch{
		}
		try{
		GameObject.Find("Tranzitie Laterala(Clone)").name = GameObject.Find("Tranzitie Laterala(Clone)").name;
		decision = true;
		}catch{
		}
		if(decision)
		{
			HardwareCursorManager.SetCursorArrow();
			EnableClickBlocker();
		}else
		{
			if(DialogueManager.dialogueManagerActionCompleted) //no transition is running and the dialogue has ended, try to show the start or end level dialogues.
			{
				if(!loadedLevelName.Contains("Menu") && !loadedLevelName.Contains("cut"))
				{
					VerifyAndShowProjectCustomDialogues();
				}
			}
			
			if(!DialogueManager.dialogueManagerActionCompleted)
			{
				EnableClickBlocker();
			}else
			{
				DisableClickBlocker();
			}
		}
		
		return decision;
	}
	

	
	/// <summary>
	/// Runs only while projectNewLevelForCurrentUserValue is true and then clears it, so a new
	/// level gets one start/end dialogue. The status becomes "Begin" only if objects remain
	/// unfound; otherwise it stays null.
	/// </summary>
	private void VerifyAndShowProjectCustomDialogues() //fct citeste si pregateste pt instantiere dialogurile custum de inceput de joc si final
	{
		if(projectNewLevelForCurrentUserValue)
		{
			if(HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount!=0)
			{
				projectLevelStatus = "Begin";
			}
			
			ShowDialogue_StartEndLevel(loadedLevelName, projectLevelStatus, projectCustomDialogues_List);
			projectNewLevelForCurrentUserValue = false; //replasam in openworld doar la load level, ramane false pana in urmatorul level
			projectLevelStatus = null;
		}
		
	}
	
	public void CustomCallShowDialogue_StartEndLevel(string arg0_levelStatus)
	{
		ShowDialogue_StartEndLevel(loadedLevelName, arg0_levelStatus, projectCustomDialogues_List);
	}
	
	/// <summary>
	/// Needs a current user. projectUserDetail_CurrentUser is dereferenced without a check.
	/// </summary>
	internal static void ResetCurrentUserProfile()
	{
		ProjectCurrentUserManager.ResetCurrentUserProfile(projectUserDetail_CurrentUser.UserName);
	}
	
	/// <summary>
	/// A cutscene started from the diary goes back to its stored level and clears the diary flag.
	/// Otherwise the game moves to destination slot 0 for the level, which RequestChangeLevel calls
	/// Contains on, so it must not be null.
	/// </summary>
	void AutomaticNextLevel()
	{
			if(StartCutsceneFromDiary.startFromDiary){
			RequestChangeLevel(StartCutsceneFromDiary.levelName);
			StartCutsceneFromDiary.startFromDiary = false;
			GameObject.Find("JurnalTransparentBg").transform.localPosition = new Vector3(0.068f,0.079f,11.0f);
				if(StartCutsceneFromDiary.levelName=="MainMenu"){
					try{
				Destroy(GameObject.Find("Tranzitie Laterala(Clone)"));
					}catch{}
				}
			}else{
			RequestChangeLevel(go_InspectOption);
			}

	}
	
	/// <summary>
	/// Names that start with "C" but are not cutscenes, and all minigames, show the GUI panel and
	/// the camera; minigames also hide the text and shape panels. Cutscenes and MainMenu hide both.
	/// "CP00L00_cutscene_10" matches only the second case, and a null name changes nothing.
	/// </summary>
	private void ShowHideGlobalObjects()
	{
		
		if(loadedLevelName != null)
		{
		if(loadedLevelName.Contains("MiniGame") || (loadedLevelName.StartsWith("C") && !loadedLevelName.Contains("cutscene")))
		{
			gUIPannelHolderReference.SetActiveRecursively(true);
			try
			{
			GameObject.Find("_progres particle2").GetComponent<ParticleRenderer>().maxParticleSize = 1.0f;
			GameObject.Find("_progres particle1").GetComponent<ParticleRenderer>().maxParticleSize = 1.0f;	
			}catch{}
			if(loadedLevelName.Contains("MiniGame"))
			{
				objectShapePannelReference.SetActiveRecursively(false);
				objectTextPannelReference.SetActiveRecursively(false);
			}
			GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;
		}
		
		}
		
		if(loadedLevelName != null)
		{
			if(loadedLevelName.Contains("cutscene") || loadedLevelName.Contains("MainMenu"))
			{
				try
				{
				GameObject.Find("_progres particle2").GetComponent<ParticleRenderer>().maxParticleSize = 0.0f;
				GameObject.Find("_progres particle1").GetComponent<ParticleRenderer>().maxParticleSize = 0.0f;	
				}catch{}
				gUIPannelHolderReference.SetActiveRecursively(false);		
				GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;	
			}
		}
		
		

	}
	
	private void ReferenceGlobalObjects()
	{
		gUIPannelHolderReference = GameObject.Find("GUIPannelHolder");
		objectTextPannelReference = GameObject.Find("TextContainer");
		objectShapePannelReference = GameObject.Find("MenuSquares");
		clickBlockerReference = GameObject.Find("ClickBlocker");
		bookHolderReference = GameObject.Find("Book_Holder");
	}
	
	/// <summary>
	/// The lateral transition, when present, is parented to the camera 20.5 units ahead so it
	/// follows the view. This needs clickBlockerReference from ReferenceGlobalObjects, or a
	/// NullReferenceException follows.
	/// </summary>
	public static void EnableClickBlocker()
	{
		try
		{
		GameObject.Find("Tranzitie Laterala(Clone)").transform.parent = GameObject.Find("Main Camera").transform;
		GameObject.Find("Tranzitie Laterala(Clone)").transform.localPosition = new Vector3(0.0f,0.0f,20.5f);
		}catch{}
		if(!clickBlockerReference.active)
		{
			clickBlockerReference.SetActiveRecursively(true);
		}	
	}
	
	public static void DisableClickBlocker()
	{
		if(clickBlockerReference.active)
		{
			clickBlockerReference.SetActiveRecursively(false);
		}	
	}
	
	/// <summary>
	/// loadedLevelName records the requested scene, and Update relies on it. During EmptyGameScene
	/// it still holds the previous level while Application.loadedLevelName differs.
	/// </summary>
	private void LoadMainMenuLevel()
	{
		Application.LoadLevel("MainMenu");
		loadedLevelName = "MainMenu";
	}
	
	/// <summary>
	/// Scans every entry, so a later duplicate location overrides an earlier one. A matching entry
	/// needs at least five destinations. With no match, the previous level's options are kept.
	/// </summary>
	void ReadCurrentLevelPosibleDestinations()
	{
		for(int i=0; i<projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList.Count; i++)
		{
			if(projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList[i].CurrentLocation == loadedLevelName)
			{
				go_InspectOption = projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList[i].PosibleDestinations[0];
				go_LeftOption = projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList[i].PosibleDestinations[1];
				go_RightOption = projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList[i].PosibleDestinations[2];
				go_UpOption = projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList[i].PosibleDestinations[3];
				go_DownOption = projectLocationAndDestination_Holder.ProjectLocationAndDestinationSetup_TemplateList[i].PosibleDestinations[4];
			}
		}
	}
	
	/// <summary>
	/// With a null saved location nothing loads, but Update still marks the level as loaded, so no
	/// retry happens until MainMenu setup clears the flag.
	/// </summary>
	private void LoadFirstSavedGameLevel()
	{
		if(projectUserDetail_CurrentUser.CurrentLocation != null)
		{
		Application.LoadLevel(projectUserDetail_CurrentUser.CurrentLocation);
		loadedLevelName = projectUserDetail_CurrentUser.CurrentLocation;
		currentGameLevelInitialized = true;
		miniGameDialogueStarted = false; 
		
			if(projectUserDetail_CurrentUser.CurrentLocation.Contains("cutscene"))
			{
				DiaryXMLDataManager.SaveDiaryEntryToProfile(projectUserDetail_CurrentUser.CurrentLocation, string.Empty, projectUserDetail_CurrentUser.CurrentLocation, projectUserDetail_CurrentUser.CurrentLocation);
			
			}
		
		}
	}
	
	/// <summary>
	/// If the destination holder is null, the game stays in EmptyGameScene, because
	/// emptyGameSceneLoaded was already cleared before this call.
	/// </summary>
	private void LoadNextGameLevel()
	{
		if(projectLocationAndDestination_Holder != null)
		{
			
			Application.LoadLevel(requestedLoadLevelName);
			loadedLevelName = requestedLoadLevelName;
			currentGameLevelInitialized = true;
			miniGameDialogueStarted = false;
		}
	}
	
	/// <summary>
	/// The order matters. The diary entry and dialogue teardown happen before leaving. Camera
	/// scripts are toggled off only when leaving a playable level, which pairs with the toggle-on
	/// after arrival. EmptyGameScene then starts the timed load of requestedLoadLevelName.
	/// </summary>
	public void RequestChangeLevel(string arg1_requestedLoadLevelName)
	{
		GameObject.Find("Main Camera").GetComponent<SkipMinigame>().blockSkipButton = false;

		if(arg1_requestedLoadLevelName.Contains("cutscene"))
		{
		DiaryXMLDataManager.SaveDiaryEntryToProfile(arg1_requestedLoadLevelName, string.Empty, arg1_requestedLoadLevelName, arg1_requestedLoadLevelName);
		}	
		HideDialogue();

		requestedLoadLevelName = arg1_requestedLoadLevelName;
		
		GameObject.Find("Main Camera").GetComponent<LoadHint>().hintIsRuning = false;		

		if(!loadedLevelName.Contains("MiniGame") && (!loadedLevelName.Contains("cutscene") && !loadedLevelName.Contains("MainMenu")))
		{
		SwichMainCameraScripts();	
		}
		LoadEmptyGameScene();
	}

	
	
	/// <summary>
	/// Flips the enabled state of the camera's navigation and hidden-object scripts, so each call
	/// must pair with a matching one on arrival or departure. When the flip turns navigation on,
	/// the level is either scanned as new or loaded from the user's saved XML.
	/// </summary>
	private void SwichMainCameraScripts()
	{
		
		GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().enabled = !GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().enabled;
		GameObject.Find("Main Camera").GetComponent<ZoomInOut03>().enabled = !GameObject.Find("Main Camera").GetComponent<ZoomInOut03>().enabled;
		GameObject.Find("Main Camera").GetComponent<CameraCollisionAdjust>().enabled = !GameObject.Find("Main Camera").GetComponent<CameraCollisionAdjust>().enabled;
		GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().enabled = !GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().enabled;
		GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().enabled = !GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().enabled;
		GameObject.Find("Main Camera").GetComponent<NewLocationReadHiddenObjectRoom>().enabled = false;
		
		GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().resetInitStatus();
		ZoomInOut03.resetInitStatus();
		CameraCollisionAdjust.resetInitStatus();
		NewLocationReadHiddenObjectRoom.resetInitStatus();
		DialogueManager.dialogueManagerExitCondition = false;
			if(GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().enabled)
			{
				if(CheckIfNewLevelForCurrentUser())
				{
					GameObject.Find("Main Camera").GetComponent<NewLocationReadHiddenObjectRoom>().enabled = true; //citeste obiectele prezente in scena in prefab si le scrie in xml user si level
					NewLocationReadHiddenObjectRoom.resetInitStatus();
					thisIsCreatingNewUserSaveGameXML = true;
				}else
				{
					LoadLevelStateAndPropreties(); //citeste obiectele dupa xml si permite modificarea per user
				}		
			}	
	}
	
	public static void ContinueTransition()
	{

		
		try{
		GameObject.Find("_background for bats").GetComponent<TransitionAnimationHandler>().ContinueTransition();
			if((GameObject.Find("AditionalObject")).name != null) {}
		}catch
		{}
	}

	
	/// <summary>
	/// Nulling both lists makes the reading branch in Update request fresh loads for
	/// loadedLevelName.
	/// </summary>
	void LoadLevelStateAndPropreties()
	{
		GameObject.Find("Main Camera").GetComponent<LoadedLocationReadHiddenObjectRoom>().enabled = true;
		GameObject.Find("Main Camera").GetComponent<LoadedLocationReadHiddenLevelObjectPropreties>().enabled = true;
		LoadedLocationReadHiddenObjectRoom.usedObjectListFromXML = null;
		LoadedLocationReadHiddenLevelObjectPropreties.hiddenObjectListFromXML = null;

		thisIsReadingSavedUserSaveGameXML = true;
		
		GameObject.Find("Main Camera").GetComponent<RemoveObjectsBasedOnDifficulty>().sparkleRemoved = false;
	}
	
	/// <summary>
	/// Looks for "&lt;user&gt;_&lt;level&gt;" in the user's saved locations. An empty array
	/// therefore means a new level. The result is also kept for
	/// VerifyAndShowProjectCustomDialogues.
	/// </summary>
	bool CheckIfNewLevelForCurrentUser()
	{
		bool decision = true;
		
		if(projectUserDetail_CurrentUser.SavedGameLocations.Length>0)
		{
			for(int i=0; i < projectUserDetail_CurrentUser.SavedGameLocations.Length; i++)
			{
				if(projectUserDetail_CurrentUser.SavedGameLocations[i] == projectUserDetail_CurrentUser.UserName + "_" + loadedLevelName)
				{
					decision = false;
					break;	
				}
			}
		}
		
		projectNewLevelForCurrentUserValue = decision;		
		
		return decision;
	}
	
	/// <summary>
	/// The timer restarts at 0, and the aspect and camera collision are reset for the camera
	/// present at this point.
	/// </summary>
	private void LoadEmptyGameScene()
	{
		Application.LoadLevel("EmptyGameScene");
		
		emptyGameSceneLoaded = true;
		timer_EmptyGameScenePresentOnStage = 0.0f;
        SetWideCRTScreen();
        try
        {
            CameraCollisionAdjust.resetInitStatus();
        }
        catch
        {}
	}
	
	static internal void ShowDialogue_ClickedOnHiddenObject(string arg0_LevelName, string arg1_ClickedObjectName, string[] arg2_DialogueArray, string arg5_LevelTrigger)
	{		//fct apelata din HiddenObjectLevelUserInteraction pentru cand dam click pe obiect si sunt dialoguri asociate
		// The blocker goes on before the dialogue is built, so clicks cannot reach the scene while
		// it appears.
		EnableClickBlocker();
		
		DialogueManager.CustomConstructor_ClickedOnHiddenObject(arg0_LevelName, arg1_ClickedObjectName, arg2_DialogueArray, arg5_LevelTrigger);
	}
	
	private void ShowDialogue_StartEndLevel(string arg0_loadedLevelName, string arg1_projectLevelStatus, List<ProjectCustomDialogues_Template> arg2_projectCustomDialogues_List) 
	{		//aici activeaza blocker si apeleaza functia show_dialogues_startendlevel
		EnableClickBlocker();
		DialogueManager.CustomConstructor_StartEndLevel(arg0_loadedLevelName, arg1_projectLevelStatus, arg2_projectCustomDialogues_List);
		// Records a diary key in the form "ProjectCustomDialogues%<level>%<status>". A null status
		// leaves the key ending in "%".
		DiaryXMLDataManager.SaveDiaryEntryToProfile(arg0_loadedLevelName, "ProjectCustomDialogues%" + arg0_loadedLevelName + "%" + arg1_projectLevelStatus, string.Empty,string.Empty);
	}
	
	/// <summary>
	/// Finds the manager by its holder's name, so this static method works without a reference. The
	/// blocker state is checked again before the dialogue is destroyed.
	/// </summary>
	internal static void HideDialogue() 
	{
		GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered();
		DialogueManager.CustomDestroyer();
	}
	
	/// <summary>
	/// Lowers the alpha by 0.5 per call, starting from textArrowLeft's alpha, and applies it to up
	/// to 12 object texts, 7 shapes, MenuSquares and both arrows; missing ones are skipped. From 1,
	/// calls give 0.5, then 0, and the third call returns true.
	/// </summary>
	public bool FadeOutHiddenStageObjectPannels()
	{
		bool decision = false;
		
		objectsColor = GameObject.Find("textArrowLeft").renderer.material.color;
		
		if(objectsColor.a > 0.0f)
		{
			objectsColor.a -= 0.5f;
		}else
		{
			decision = true;
		}
		
		for(int index = 0; index<12;index++)
		{
			try{
			GameObject.Find("objectText" + index.ToString()).GetComponent<MeshRenderer>().material.color = objectsColor;
			}catch
			{
			}
		}
		

		try{
		GameObject.Find("MenuSquares").GetComponent<MeshRenderer>().material.color = objectsColor;
		}catch{}
		

		
		for(int index = 0; index<7;index++)
		{
			try{
			GameObject.Find("shapeObj" + index.ToString()).GetComponent<MeshRenderer>().material.color = objectsColor;
			}catch
			{
			}
		}
		
		GameObject.Find("textArrowLeft").GetComponent<MeshRenderer>().material.color = objectsColor;
		GameObject.Find("textArrowRight").GetComponent<MeshRenderer>().material.color = objectsColor;
		
		//minimap
		GameObject.Find("Main Camera").GetComponent<Minimap>().HideMinimap();

		return decision;
	}
	
	/// <summary>
	/// The reverse of the fade out. From 0, calls give 0.5, then 1, and the third call returns true
	/// and sets refreshHorizontalGUIObjectTextList, so Update rebuilds and saves the object list.
	/// </summary>
	internal bool FadeInHiddenStageObjectPannels()
	{
		bool decision = false;
		
		objectsColor = GameObject.Find("textArrowLeft").renderer.material.color;
		
		if(objectsColor.a < 1.0f)
		{
			objectsColor.a += 0.5f;
		}else
		{
			decision = true;
			refreshHorizontalGUIObjectTextList = true;
		}
		
		for(int index = 0; index<12;index++)
		{
			try{
			GameObject.Find("objectText" + index.ToString()).GetComponent<MeshRenderer>().material.color = objectsColor;
			}catch
			{
			}
		}
		
		GameObject.Find("textArrowLeft").GetComponent<MeshRenderer>().material.color = objectsColor;
		GameObject.Find("textArrowRight").GetComponent<MeshRenderer>().material.color = objectsColor;
		
		try{
		GameObject.Find("MenuSquares").GetComponent<MeshRenderer>().material.color = objectsColor;
		}catch{}
		

		for(int index = 0; index<7;index++)
		{
			try{
			GameObject.Find("shapeObj" + index.ToString()).GetComponent<MeshRenderer>().material.color = objectsColor;
			}catch
			{
			}
		}
	
		//minimap
		GameObject.Find("Main Camera").GetComponent<Minimap>().ShowMinimap();
	
		return decision;
	}

	/// <summary>
	/// Only raises the diary reset flag; loading the diary again is left to whatever reads that
	/// flag.
	/// </summary>
	internal static void ResetAndLoadCurrentUserDiary()
	{
		DiaryXMLDataManager.diaryListsReseted = true;
	}
	
	/// <summary>
	/// Needs an active "AllAssetsBlocker" with a collider; otherwise Find or the collider access
	/// throws.
	/// </summary>
	internal static void DisableAllAssetsBlocker()
	{
	GameObject.Find("AllAssetsBlocker").collider.enabled = false;
	}
	
	internal static void EnableAllAssetsBlocker()
	{
	GameObject.Find("AllAssetsBlocker").collider.enabled = true;
	}
}
