/*
 * Runs the player's side of a hidden-object level. Mouse clicks are raycast into the scene and
 * matched by collider name against the shared static object list. RecieveActiveObjectList supplies
 * that list and resets the shared statics, and it must run before any click is processed. A plain
 * find plays effects, disables the object's collider, updates the on-screen counter and raises the
 * refresh flag. A find whose properties carry a level trigger first waits for its dialogue to end,
 * then counts down and starts the transition to the trigger's destination. On CP00L00, finding the
 * second, fourth and sixth random objects opens tutorial panels, and Update steps each panel's
 * camera demonstration through a set of flags, one frame at a time.
 */
using UnityEngine;
using System.Collections.Generic;

public class HiddenObjectLevelUserInteraction : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance and persists across scene loads.
    /// RecieveActiveObjectList clears it, Update sets it once the object list has arrived, and
    /// clicks are ignored until it is true.
    /// </summary>
    private static bool thisProccesStarted;
    /// <summary>
    /// Set by a hint-bubble click and cleared later in the same Update call, after ShowHint has
    /// been tried.
    /// </summary>
    private static bool hintRequested;

    private int nrObjectsFound = 0;

    /// <summary>
    /// Index into activeObjectListForGUIText and the collider of a level-trigger find.
    /// DisplayHiddenObjLevelTriggerFound keeps them until the dialogue ends, and then the last
    /// block of Update completes the find with them.
    /// </summary>
    private int indexActiveObjFound;
    private int indexObjPropreties;

    private Collider objFoundCollider;

    /// <summary>
    /// Counter values shown by the GUI, recomputed by ModifyGuiObjectCounter. A hint-bubble click
    /// is only honoured while totalFoundObjects is below totalObjToFind.
    /// </summary>
    private int totalFoundObjects;
    private int totalObjToFind;

    public GUIStyle watermarkStyle;

    public AudioClip validHiddenObjFoundClip;
    public AudioClip hintFilledClick;

    public float coordX;
    public float coordY;
    public float coordW;
    public float coordH;


    /// <summary>
    /// Countdown before the level transition. It starts at 5 and drops by 0.1 per Update while
    /// startNextLevelTimer is set, so the transition fires after about 50 frames. It is reset to 5
    /// when it fires, in Start, and in RecieveActiveObjectList.
    /// </summary>
    private static float startNextLevelTimerIndex = 5;
    /// <summary>
    /// Level name copied from the trigger object's LevelTrigger property and passed to the
    /// transition when the countdown ends.
    /// </summary>
    private static string levelTriggerDestination;

    /// <summary>
    /// True from the moment a trigger object is clicked, and it blocks every further click in
    /// Update. Start and RecieveActiveObjectList reset it.
    /// </summary>
    public bool levelTriggerFound;
    /// <summary>
    /// Set only after the trigger's dialogue ends with its exit condition. While it is set, the
    /// click handler does not complete plain finds.
    /// </summary>
    private bool startNextLevelTimer;

    public bool menuRequested;
    public bool resetUserPenalty;

    /// <summary>
    /// Raised together with levelTriggerFound; this class only sets and resets it.
    /// </summary>
    public static bool delayedStageCompleted;

    public GUISkin tempSomethingSkin;

    /// <summary>
    /// True while a trigger find waits for DialogueManager to report its action completed; it is
    /// polled at the end of Update.
    /// </summary>
    private bool levelTriggerPannelOnStage;

    public Texture2D levelTriggerPannelTexture;

    /// <summary>
    /// Shared level object list. Entries are matched by comparing ObjectName with the clicked
    /// collider's name, and their ObjectFound and ObjectOpened flags are changed in place here.
    /// </summary>
    public static List<ProjectHiddenObjectLevel_Template> activeObjectListForGUIText;
    /// <summary>
    /// Per-object properties (GUI name, story dialogue, level trigger). A property belongs to a
    /// list entry when the entry's ObjectName contains its ENGGuiName.
    /// </summary>
    private static List<HiddenObjectLevel_Template> objectPropretiesListFromXML;

    /// <summary>
    /// firstRun, wait and scrollNeeded drive the one-time opening of the help scroll in Update.
    /// wait grows by 0.1 per frame, and the scroll is only tried once wait passes 15.
    /// </summary>
    public bool firstRun;
    public float wait = 0f;
    public bool scrollNeeded = false;

    /// <summary>
    /// Random objects found so far on CP00L00, recounted from the list on every find. The values 2,
    /// 4 and 6 open the three tutorial panels.
    /// </summary>
    private int nrOfRandomObjectsFound = 0;

    private bool help1Shown = false;
    private bool help2Shown = false;
    private bool help3Shown = false;

    public bool startMovingCamera = false;
    public bool helpPanelIsActive = false;

    /// <summary>
    /// The showHelp flags choose which demonstration Update plays. The zoom, move and centring
    /// flags below record which steps of that demonstration are done, and all of them are cleared
    /// when it ends.
    /// </summary>
    private bool showHelp1 = false;
    private bool showHelp2 = false;
    private bool showHelp3 = false;
    private bool zoomedIn = false;
    private bool zoomedOut = false;
    private bool moveLeft = false;
    private bool moveRight = false;
    private bool cameraCentred = false;

    /// <summary>
    /// Gate for the whole demonstration sequence in Update and for the watermark label in OnGUI;
    /// Update clears it when the sequence ends.
    /// </summary>
    public bool moveCameraNow = false;

    public bool tiutorialActive;

	private Random random = new Random();

    /// <summary>
    /// Resets per-instance state and some of the shared statics. The object list,
    /// thisProccesStarted and hintRequested are reset by RecieveActiveObjectList instead.
    /// </summary>
    void Start()
    {
        firstRun = true;

        nrObjectsFound = 0;

        startNextLevelTimerIndex = 5;


        levelTriggerFound = false;

        levelTriggerDestination = null;

        delayedStageCompleted = false;

        resetUserPenalty = false;

        nrOfRandomObjectsFound = 0;

        help1Shown = false;
        help2Shown = false;
        help3Shown = false;

        startMovingCamera = false;
        helpPanelIsActive = false;
    }

    /// <summary>
    /// Asks MoveSlideCamera03 to move to the world point under the screen centre. Setting
    /// hintWasClicked pauses the demonstration steps in Update and keeps the menu button from being
    /// re-enabled until it reads false again.
    /// </summary>
    private void CenterCamera()
    {
        Vector3 dir = new Vector3(0, 0, -30);

        // The depth passed is the negated camera z, so a camera at z = -30 samples the centre at
        // distance 30. With dir.x and dir.y at 0, xPoz and yPoz below are that centre point
        // unchanged.
        Vector3 pointInMiddle = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2,
                                               - GameObject.Find("Main Camera").transform.position.z));
        
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked = true;
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().xPoz = pointInMiddle.x - dir.x;
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().yPoz = pointInMiddle.y - dir.y;
    }

    /// <summary>
    /// Same target calculation as CenterCamera, but dir.x = -2 gives xPoz = centre.x + 2; for
    /// example, a centre at x = 5 gives xPoz = 7.
    /// </summary>
    private void MoveCameraLeft()
    {
        Vector3 dir = new Vector3(-2, 0, -30);

        Vector3 pointInMiddle = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2,
                                               -GameObject.Find("Main Camera").transform.position.z));

        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked = true;
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().xPoz = pointInMiddle.x - dir.x;
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().yPoz = pointInMiddle.y - dir.y;
    }

    /// <summary>
    /// dir.x = 2 gives xPoz = centre.x - 2, so a centre at x = 5 gives 3. Update calls this after
    /// MoveCameraLeft, once hintWasClicked has cleared.
    /// </summary>
    private void MoveCameraRight()
    {
        Vector3 dir = new Vector3(2, 0, -30);

        Vector3 pointInMiddle = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2,
                                               -GameObject.Find("Main Camera").transform.position.z));
        
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked = true;
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().xPoz = pointInMiddle.x - dir.x;
        GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().yPoz = pointInMiddle.y - dir.y;
    }

    /// <summary>
    /// Moves the camera 0.2 towards z = -22 per call and sets zoomedIn once z is -22 or above. From
    /// -30 that takes about 40 calls, one per frame, so the zoom speed follows the frame rate.
    /// </summary>
    private void ZoomIn()
    {
        Vector3 dir = GameObject.Find("Main Camera").transform.position;

        // A camera at exactly z = 0 is treated as -30, so this call leaves it at -29.8.
        if (dir.z == 0)
        {
            dir.z = -30;
        }

        if (dir.z < -22)
        {

            dir.z = dir.z + 0.2f;
            GameObject.Find("Main Camera").transform.position = dir;
        }
        else
        {
            zoomedIn = true;
        }
    }

    /// <summary>
    /// Mirror of ZoomIn: it moves back 0.2 per call towards z = -30, then sets zoomedOut. There is
    /// no z = 0 substitution here.
    /// </summary>
    private void ZoomOut()
    {

        Vector3 dir = GameObject.Find("Main Camera").transform.position;

        if (dir.z > -30)
        {
            dir.z = dir.z - 0.2f;
            GameObject.Find("Main Camera").transform.position = dir;
        }
        else
        {
            zoomedOut = true;
        }
    }

    /// <summary>
    /// Runs once per frame in a fixed order: debug key, tutorial demonstration, first-run scroll,
    /// one-time start-up, menu button state, click handling, hint, level-transition countdown, and
    /// last the wait for a trigger dialogue to end.
    /// </summary>
    void Update()
    {
        // The U key replays the level-specific found-object effects without checking the list.
        if(Input.GetKeyUp(KeyCode.U))
        {
            StartSpecificActions1();
        }

        // Demonstration 1 zooms in fully, zooms out fully, then tears down. Each step only runs
        // while hintWasClicked is false, so a camera move requested by CenterCamera in
        // StartObjectFoundProcces comes first.
        if (moveCameraNow)
        {
            if (showHelp1 == true)
            {
                if (GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked == false)
                {

                    if (zoomedIn == false)
                    {
                        ZoomIn();
                    }
                    else
                    {
                        if (zoomedOut == false)
                        {
                            ZoomOut();
                        }
                        else
                        {
                            // Tear-down clears the step flags, ends the sequence, disables the
                            // AllAssetsBlocker collider and removes any hint arrow instance. The
                            // empty catch lets the reset finish if the destroy call throws.
                            showHelp1 = false;
                            zoomedIn = false;
                            zoomedOut = false;
                            moveCameraNow = false;
                            GameObject.Find("AllAssetsBlocker").collider.enabled = false;
                            helpPanelIsActive = false;
                            try
                            {
                                Destroy(GameObject.Find("ArrowForObjectHint(Clone)"));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // Demonstrations 2 and 3 share one sequence: zoom in, pan left, pan right, zoom out
            // while centring once, then tear down. MoveCameraLeft, MoveCameraRight and
            // CenterCamera each set hintWasClicked, so the outer check pauses the sequence until
            // it reads false again.
            if (showHelp2 == true || showHelp3 == true)
            {
                if (GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked == false)
                {
                    if (zoomedIn == false)
                    {
                        ZoomIn();
                    }
                    else
                    {
                        // The scroll-map cursor is set again on every frame after zooming in, and
                        // the arrow cursor replaces it at tear-down.
                        HardwareCursorManager.SetCursorScrollMap();
                        if (moveLeft == false)
                        {
                            moveLeft = true;
                            MoveCameraLeft();
                        }
                        else
                        {
                            if (GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked == false)
                            {
                                if (moveRight == false)
                                {
                                    moveRight = true;
                                    MoveCameraRight();
                                }
                                else
                                {
                                    if (zoomedOut == false)
                                    {
                                        ZoomOut();
                                        // cameraCentred lets CenterCamera run only on the first
                                        // zoom-out frame. Later frames wait for hintWasClicked to
                                        // clear, then keep zooming out.
                                        if (cameraCentred == false)
                                        {
                                            cameraCentred = true;
                                            CenterCamera();
                                        }
                                    }
                                    else
                                    {
                                        HardwareCursorManager.SetCursorArrow();
                                        showHelp3 = false;
                                        showHelp2 = false;
                                        zoomedIn = false;
                                        zoomedOut = false;
                                        moveRight = false;
                                        moveLeft = false;
                                        cameraCentred = false;
                                        moveCameraNow = false;
                                        helpPanelIsActive = false;
                                        GameObject.Find("AllAssetsBlocker").collider.enabled = false;
                                        try
                                        {
                                            Destroy(GameObject.Find("ArrowForObjectHint(Clone)"));
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // wait keeps growing until every condition below holds. At 0.1 per frame, the first
        // attempt comes at roughly the 150th frame; if a dialogue is open or a click blocker is
        // needed, it retries on each later frame.
        if (firstRun)
        {
            wait += 0.1f;
            if (wait > 15)
            {
                if (scrollNeeded == true)
                {
                    if (Application.loadedLevelName == "CP00L00")
                    {
                        if (DialogueManager.thisEnabled == false)
                        {
                            if (GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered() == false)
                            {
                                Debug.Log("porneste scroll ");
                                firstRun = false;
                                scrollNeeded = false;
                                wait = 0f;

                                GameObject.Find("TransparentBgScroll").GetComponent<BoxCollider>().enabled = true;
                                GameObject.Find("Scroll").GetComponent<TestHelpClickMeScript>().currentScrollPage = 1;
                                GameObject.Find("Scroll").GetComponent<TestHelpClickMeScript>().OpenScroll();
                            }
                        }
                    }
                }
            }
        }

        // One-time start-up once RecieveActiveObjectList has supplied the list. It enables the
        // menu button, draws the counter with nr = 0 because there is no current find to add, and
        // restores scene effects for objects already found.
        if (!thisProccesStarted && activeObjectListForGUIText != null)
        {
            thisProccesStarted = true;
            GameObject.Find("MenuButton").collider.enabled = true;
            ModifyGuiObjectCounter(0);

            StartSpecificActions();
        }


        // The menu button is disabled in three cases: exactly one object is left and a dialogue is
        // enabled; none are left and the dialogue has exited; or none are left and
        // timerStageCompleted differs from 5. Otherwise it is re-enabled, but only while
        // hintWasClicked is false.
        if ((HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount == 1 && DialogueManager.thisEnabled) ||
            (HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount == 0 && DialogueManager.dialogueManagerExitCondition) ||
            (HorizontalGUIObjectTextList.timerStageCompleted != 5 && HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount == 0))
        {
            GameObject.Find("MenuButton").collider.enabled = false;
        }
        else
        {
            if (GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked == false)
            {
                GameObject.Find("MenuButton").collider.enabled = true;
            }
        }



        // A click is processed only when timeScale is exactly 1, after start-up, and while no
        // level trigger has been found. The ray goes from the Main Camera object through the mouse
        // position, and only the nearest collider hit is used.
        if (Input.GetButtonDown("Fire1") && Time.timeScale == 1 && thisProccesStarted && !levelTriggerFound)
        {

            
            RaycastHit hit;
            Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                string lookingFor = "clickMe_Object_";
                int index = hit.collider.name.IndexOf(lookingFor);

                // A name that starts with clickMe but lacks clickMe_Object_ is a hidden object,
                // and a name containing clickMe_Object_ is an open/close pair handled in the else
                // branch. A name with clickMe only after its start matches neither.
                if (index == -1)
                {
                    string lookingForDialogue = "clickMe";
                    int indexForDialogue = hit.collider.name.IndexOf(lookingForDialogue);

                    if (indexForDialogue == 0)
                    {

                        // Exact name match against the list; only the first matching entry is
                        // handled before the outer break.
                        for (int i = 0; i < activeObjectListForGUIText.Count; i++)
                        {
                            if (activeObjectListForGUIText[i].ObjectName == hit.collider.name)
                            {
                                levelTriggerFound = false;

                                int triggerPropretiesIndex = 0;
                                // Every property whose ENGGuiName occurs in the object name is
                                // checked, so several can show dialogue, until the first one with
                                // a LevelTrigger other than N/A ends the loop. A first dialogue
                                // line that is null, empty or N/A means no dialogue and no diary
                                // entry.
                                for (int j = 0; j < objectPropretiesListFromXML.Count; j++)
                                {
                                    if (activeObjectListForGUIText[i].ObjectName.Contains(objectPropretiesListFromXML[j].ENGGuiName) == true)
                                    {
                                        if ((objectPropretiesListFromXML[j].ENGGamePlayStoryDialog[0] != null) &&
                                            (objectPropretiesListFromXML[j].ENGGamePlayStoryDialog[0] != string.Empty) &&
                                            (objectPropretiesListFromXML[j].ENGGamePlayStoryDialog[0] != "N/A"))
                                        {
                                            OpenWorldGameManager.ShowDialogue_ClickedOnHiddenObject(Application.loadedLevelName,
                                                                                                    objectPropretiesListFromXML[j].ENGGuiName,
                                                                                                    objectPropretiesListFromXML[j].ENGGamePlayStoryDialog,
                                                                                                    objectPropretiesListFromXML[j].LevelTrigger);


                                            // The diary key is the level name, a %, then the GUI
                                            // name; for example, level L1 and GUI name Key give
                                            // L1%Key.
                                            DiaryXMLDataManager.SaveDiaryEntryToProfile(Application.loadedLevelName, Application.loadedLevelName+"%"+objectPropretiesListFromXML[j].ENGGuiName, string.Empty, string.Empty);
                                        }
                                        if (objectPropretiesListFromXML[j].LevelTrigger != "N/A")
                                        {
                                            levelTriggerFound = true;
                                            delayedStageCompleted = true;
                                            triggerPropretiesIndex = j;
                                            levelTriggerDestination = objectPropretiesListFromXML[j].LevelTrigger;
                                            break;
                                        }
                                    }
                                }
                                // A trigger find is deferred until its dialogue ends (see the end
                                // of Update). A plain find completes now, unless a
                                // level-transition countdown is already running.
                                if (levelTriggerFound == true)
                                {
                                    DisplayHiddenObjLevelTriggerFound(hit.collider, i, triggerPropretiesIndex);
                                }
                                else
                                {
                                    if (!startNextLevelTimer)
                                    {
                                        StartObjectFoundProcces(hit.collider, i);
                                    }
                                }

                                break;

                            }
                        }
                    }
                }
                else
                {
                    // Open/close pair: ObjectOpened is flipped on the clicked entry and on its
                    // partner, whose name swaps Opened and Closed.
                    for (int i = 0; i < activeObjectListForGUIText.Count; i++)
                    {
                        if (activeObjectListForGUIText[i].ObjectName == hit.collider.name)
                        {
                            GetOpenCloseObjectsName getOpenCloseObjectsName = new GetOpenCloseObjectsName();
                            GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(
                                getOpenCloseObjectsName.GetName(Application.loadedLevelName, hit.collider.name), 1f, false);


                            activeObjectListForGUIText[i].ObjectOpened = !activeObjectListForGUIText[i].ObjectOpened;
                            // The id is the fourth underscore-separated part, so the name needs at
                            // least four parts. For example, clickMe_Object_Opened_7 gives id 7
                            // and partner clickMe_Object_Closed_7.
                            string[] objectItems = activeObjectListForGUIText[i].ObjectName.Split('_');

                            string id = objectItems[3];
                            
                            string objectNameToSearch = null;
                            if (activeObjectListForGUIText[i].ObjectName.Contains("Opened") == true)
                            {
                                objectNameToSearch = "clickMe_Object_Closed_" + id;
                            }
                            else
                            {
                                objectNameToSearch = "clickMe_Object_Opened_" + id;
                            }

                            // Every entry with the partner name is toggled; if there is none, only
                            // the clicked entry changes.
                            for (int j = 0; j < activeObjectListForGUIText.Count; j++)
                            {
                                if (activeObjectListForGUIText[j].ObjectName == objectNameToSearch)
                                {
                                    activeObjectListForGUIText[j].ObjectOpened = !activeObjectListForGUIText[j].ObjectOpened;
                                }
                            }

                            RequestRefreshGUIListAndXMLFile();

                            break;
                        }
                    }
                }

                // These UI checks run for any hit, after the object handling above, and only when
                // no dialogue is enabled and no click blocker is required.
                if (DialogueManager.thisEnabled == false)
                {

                    if (GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered() == false)
                    {

                        // A bubble click requests a hint only if none is pending and objects
                        // remain to be found. On C02L02 with one object left, the request is
                        // dropped.
                        if ((hit.collider.name.IndexOf("zzzBubble") == 0) && (!hintRequested) && (totalFoundObjects < totalObjToFind))
                        {
                            if (Application.loadedLevelName == "C02L02" && HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount == 1)
                            {
                            }
                            else
                            {
                                hintRequested = true;
                            }
                        }

                        if (hit.collider.name == "MenuButton")
                        {
                            GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
                            // menuRequested is only set here; nothing in this class reads it.
                            GameObject ingameMenu = (GameObject)Instantiate(Resources.Load("IngameMainMenu"));
                            ingameMenu.transform.parent = GameObject.Find("Main Camera").transform;

                            menuRequested = true;
                        }

                        if (hit.collider.name == "ArrowForObjectHint")
                        {
                            // Pans to the off-screen arrow's target with the same formula, xPoz =
                            // centre - target. For example, a centre at x 4 and a target at x 10
                            // give xPoz -6.
                            Vector3 target = GameObject.Find("Main Camera").GetComponent<ArrowOffStageHintObj>().targetObject.transform.position;

                            Vector3 pointInMiddle = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2,
                                               -GameObject.Find("Main Camera").transform.position.z));

                            GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked = true;
                            GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().xPoz = pointInMiddle.x - target.x;
                            GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().yPoz = pointInMiddle.y - target.y;
                        }

                    }
                }
            }
        }


        // Each request is tried once: hintRequested is cleared whether or not LoadHint reports a
        // loaded hint, and whatever ShowHint returns.
        if (hintRequested)
        {
            if (GameObject.Find("Main Camera").GetComponent<LoadHint>().isLoadedHint)
            {
                if (ShowHint())
                {
                }
            }
            else
            {
                Debug.Log("hint not loaded");
            }

            hintRequested = false;
        }




        // While the timer runs, each frame removes 0.1. From 5 the index drops below 0 after about
        // 50 frames, and the block below fires.
        if (startNextLevelTimer && startNextLevelTimerIndex > 0)
        {
            startNextLevelTimerIndex = startNextLevelTimerIndex - 0.1f;
        }

        // Fires once per countdown: the flag is cleared and the index restored to 5 before the
        // transition starts, so a later trigger begins a fresh countdown.
        if (startNextLevelTimerIndex < 0)
        {
            startNextLevelTimer = false;
            startNextLevelTimerIndex = 5;

            OpenWorldGameManager.HideDialogue();
            Instantiate(Resources.Load("Tranzitie Laterala"));
            GameObject.Find("_background for bats").
                GetComponent<TransitionAnimationHandler>().StartTransitionWithParameter(levelTriggerDestination);
            // Clears and stops this object's AudioSource as the transition starts.
            audio.clip = null;
            audio.Stop();
        }


        // Finishes a deferred trigger find once DialogueManager reports its action completed. The
        // countdown and the find only go ahead if the dialogue exited with its exit condition.
        // Either way the panel flag is cleared, and levelTriggerFound is not reset here, so clicks
        // stay blocked.
        if (levelTriggerPannelOnStage)
        {

            if (objFoundCollider != null)
            {
                if (DialogueManager.dialogueManagerActionCompleted)
                {
                    if (DialogueManager.dialogueManagerExitCondition)
                    {
                        // The flag is set before StartObjectFoundProcces runs, and that method
                        // does not check it, unlike the plain-find path in the click handler.
                        startNextLevelTimer = true;
                        StartObjectFoundProcces(objFoundCollider, indexActiveObjFound);
                    }

                    levelTriggerPannelOnStage = false;
                }
            }
        }
    }

    /// <summary>
    /// For CP00L00, CP00L02 and CP00L03, restores scene state from the saved ObjectFound flag of
    /// one named object. If that object was found, smoke plays and fades start; if not, the start
    /// alpha or renderer state is set directly. Matching is by substring, so every entry containing
    /// the word is applied.
    /// </summary>
    private void StartSpecificActions()
    {
        if (Application.loadedLevelName == "CP00L00")
        {
            for (int i = 0; i < activeObjectListForGUIText.Count; i++)
            {
                if (activeObjectListForGUIText[i].ObjectName.Contains("Axe") == true)
                {
                    if (activeObjectListForGUIText[i].ObjectFound == true)
                    {
                        GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().enableEmission = true;
                        GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().enableEmission = true;
                        GameObject.Find("Animation_Soba_Usa_Deschisa").AddComponent<FadeScript>().
                            StartFadeWithDelay(GameObject.Find("Animation_Soba_Usa_Deschisa").renderer.material, 1f, 5f, "out");
                        GameObject.Find("Animation_Lemne").AddComponent<FadeScript>().
                            StartFadeWithDelay(GameObject.Find("Animation_Lemne").renderer.material, 1f, 3f, "in");
                    }
                    else
                    {
                        GameObject.Find("Animation_Soba_Usa_Deschisa").AddComponent<FadeScript>().
                            SetAlpha(GameObject.Find("Animation_Soba_Usa_Deschisa").renderer.material, 1f);
                        GameObject.Find("Animation_Lemne").AddComponent<FadeScript>().
                            SetAlpha(GameObject.Find("Animation_Lemne").renderer.material, 0f);
                    }
                }
            }
        }

        if (Application.loadedLevelName == "CP00L02")
        {
            for (int i = 0; i < activeObjectListForGUIText.Count; i++)
            {
                if (activeObjectListForGUIText[i].ObjectName.Contains("Bookmark") == true)
                {
                    Debug.Log(activeObjectListForGUIText[i].ObjectFound);
                    if (activeObjectListForGUIText[i].ObjectFound == true)
                    {
                        GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().enableEmission = true;
                        GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().enableEmission = true;
                        GameObject.Find("Triggered_Smoke3").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke3").GetComponent<ParticleSystem>().enableEmission = true;

                        GameObject.Find("_Secret Door").AddComponent<FadeScript>().
                            StartFadeWithDelay(GameObject.Find("_Secret Door").renderer.material, 1f, 3f, "out");

                    }
                    else
                    {
                        
                        GameObject.Find("_Secret Door").AddComponent<FadeScript>().
                                SetAlpha(GameObject.Find("_Secret Door").renderer.material, 1f);

                    }
                }
            }
        }

        if (Application.loadedLevelName == "CP00L03")
        {
            for (int i = 0; i < activeObjectListForGUIText.Count; i++)
            {
                if (activeObjectListForGUIText[i].ObjectName.Contains("Mirror") == true)
                {
                    Debug.Log(activeObjectListForGUIText[i].ObjectFound);
                    if (activeObjectListForGUIText[i].ObjectFound == true)
                    {
                        GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().enableEmission = true;
                        GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().enableEmission = true;
                        GameObject.Find("Animation_Oglinda_BG").AddComponent<FadeScript>().
                            StartFadeWithDelay(GameObject.Find("Animation_Oglinda_BG").renderer.material, 1f, 3f, "in");
                        GameObject.Find("Animation_Oglinda").renderer.enabled = true;

                    }
                    else
                    {

                        GameObject.Find("Animation_Oglinda_BG").AddComponent<FadeScript>().
                                SetAlpha(GameObject.Find("Animation_Oglinda_BG").renderer.material, 0f);
                        GameObject.Find("Animation_Oglinda").renderer.enabled = false;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the same found-state effects as StartSpecificActions for the current level without
    /// checking any flag; only the U key in Update calls it.
    /// </summary>
    void StartSpecificActions1()
    {
        if (Application.loadedLevelName == "CP00L00")
        {
            GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("Animation_Soba_Usa_Deschisa").AddComponent<FadeScript>().
                StartFadeWithDelay(GameObject.Find("Animation_Soba_Usa_Deschisa").renderer.material, 1f, 5f, "out");
            GameObject.Find("Animation_Lemne").AddComponent<FadeScript>().
                StartFadeWithDelay(GameObject.Find("Animation_Lemne").renderer.material, 1f, 3f, "in");
        }

        if (Application.loadedLevelName == "CP00L02")
        {
            GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("Triggered_Smoke3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke3").GetComponent<ParticleSystem>().enableEmission = true;

            GameObject.Find("_Secret Door").AddComponent<FadeScript>().
                StartFadeWithDelay(GameObject.Find("_Secret Door").renderer.material, 1f, 3f, "out");
        }

        if (Application.loadedLevelName == "CP00L03")
        {
            GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Triggered_Smoke2").GetComponent<ParticleSystem>().enableEmission = true;
            GameObject.Find("Animation_Oglinda_BG").AddComponent<FadeScript>().
                StartFadeWithDelay(GameObject.Find("Animation_Oglinda_BG").renderer.material, 1f, 3f, "in");
            GameObject.Find("Animation_Oglinda").renderer.enabled = true;
        }
    }

    /// <summary>
    /// Watermark shown during the tutorial demonstration. The 200x40 rect starts 90 left of and 20
    /// above the screen centre, for example at (870, 520) on a 1920x1080 screen.
    /// </summary>
    private void OnGUI()
    {
        if(moveCameraNow)
        {
            GUI.Label(new Rect(Screen.width / 2 - 90, Screen.height / 2 - 20,
                200f, 40f), "Demonstration", watermarkStyle);
        }
    }

    /// <summary>
    /// Only records the trigger find for Update to finish later. No effects, counting or list
    /// change happen at click time.
    /// </summary>
    private void DisplayHiddenObjLevelTriggerFound(Collider arg0_collider, int arg1_index, int arg2_indexDialogue)
    {
        indexActiveObjFound = arg1_index;
        indexObjPropreties = arg2_indexDialogue;

        objFoundCollider = arg0_collider;
        resetUserPenalty = true;

        levelTriggerPannelOnStage = true;
    }
    
    /// <summary>
    /// Completes a find. In order, it runs the CP00L00 tutorial panels, a random found sound, the
    /// object animation and collider disable, the list-slot GUI animation and the counter update,
    /// then sets ObjectFound and requests a refresh. ObjectFound is set last, so the recount and
    /// the counter above still see this object as not found.
    /// </summary>
    private void StartObjectFoundProcces(Collider arg0_collider, int arg1_index)
    {

        //this is just for the first level because of the tutorial help requieremnts
        if (Application.loadedLevelName == "CP00L00")
        {
            // The list is recounted from scratch on every find, then the clicked object is added
            // because its ObjectFound is not yet set. For example, 3 random objects already found
            // plus this one gives 4, which opens the camera panning panel.
            nrOfRandomObjectsFound = 0;

            for (int i = 0; i < activeObjectListForGUIText.Count; i++)
            {
                if (activeObjectListForGUIText[i].ObjectName.Contains("_randomObj_") || activeObjectListForGUIText[i].ObjectName.Contains("_randomPairObj_"))
                {
                    if (activeObjectListForGUIText[i].ObjectFound == true)
                    {
                        nrOfRandomObjectsFound++;
                    }
                }
            }

            if (arg0_collider.name.Contains("_randomObj_") || arg0_collider.name.Contains("_randomPairObj_"))
            {
                nrOfRandomObjectsFound = nrOfRandomObjectsFound + 1;


                // Each panel centres the camera and sets its showHelp flag; the matching
                // demonstration in Update starts once moveCameraNow is set. The panel is parented
                // to Main Camera at local z 29.
                if (nrOfRandomObjectsFound == 2)
                {
                    helpPanelIsActive = true;

                    CenterCamera();

                    showHelp1 = true;
					help1Shown = true;
                    Vector3 camCurrentPosition = GameObject.Find("Main Camera").transform.position;

                    GameObject HelpPanel = (GameObject)Instantiate(Resources.Load("HelpPanel"));
                    HelpPanel.transform.parent = GameObject.Find("Main Camera").transform;
                    HelpPanel.transform.localPosition = new Vector3(0f, 0f, 29f);

                    HelpPanel.GetComponent<HelpWindowController>().InitiatePanel("Zoom in - zoom out tutorial",
                        "You can zoom in or out for a better\nview of the level using the mouse\nwheel or keyboard keys “+” or “-“.", "Zoom_in_out_without_text");
                }

                if (nrOfRandomObjectsFound == 4)
                {
                    helpPanelIsActive = true;

                    showHelp2 = true;

                    CenterCamera();

                    Vector3 camCurrentPosition = GameObject.Find("Main Camera").transform.position;

                    

                    GameObject HelpPanel = (GameObject)Instantiate(Resources.Load("HelpPanel"));
                    HelpPanel.transform.parent = GameObject.Find("Main Camera").transform; ;
                    HelpPanel.transform.localPosition = new Vector3(0f, 0f, 29f);

                    HelpPanel.GetComponent<HelpWindowController>().InitiatePanel("Camera panning tutorial",
                        "You can pan the camera for a\nbetter view of the scene. Hold the\nleft mouse button until the cursor\nchanges into a cross and slide the\nmouse to pan the camera.\nAlternatively you can use keyboard\narrows: ←, →, ↑, ↓.", "Camera _Panning_without_text");
                }

                if (nrOfRandomObjectsFound == 6)
                {
                    helpPanelIsActive = true;

                    showHelp3 = true;

                    CenterCamera();

                   

                    Vector3 camCurrentPosition = GameObject.Find("Main Camera").transform.position;

                    GameObject HelpPanel = (GameObject)Instantiate(Resources.Load("HelpPanel"));
                    HelpPanel.transform.parent = GameObject.Find("Main Camera").transform;
                    HelpPanel.transform.localPosition = new Vector3(0f, 0f, 29f);

                    HelpPanel.GetComponent<HelpWindowController>().InitiatePanel("Mini-map tutorial",
                        "Consult the mini-map found\nin the mid-lower section\nof the screen. It will always\nshow your location within\nthe scene. Parts of the level\nthat are not visible are\nmarked in blue tint. ", "Minimap_without_text");

                    // Right after parenting, the arrow's spawn position is replaced by local
                    // position (0, -1.65, 20).
                    GameObject minimapArrow = (GameObject)Instantiate(Resources.Load("torlenor/ArrowForObjectHint"), new Vector3(0f, -1.8f, 30f + camCurrentPosition.z - 9),
                            Quaternion.Euler(new Vector3(0, 0, 270)));
                    minimapArrow.transform.parent = GameObject.Find("Main Camera").transform;
                    minimapArrow.transform.localPosition = new Vector3(0f, -1.65f, 20f);

                }
            }
        }

            // An int Range(0, 3) yields 0, 1 or 2, one index for each of the three names in
            // Foundsounds.
            int RandomSound = Random.Range(0, 3); // en C#, ce intra - este inclusiv, ce iese---este exclusiv
            
           string [] Foundsounds = {"Object_found_A","Object_found_B","Object_found_C" };
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(Foundsounds[RandomSound], 1f, false);	
		
		// Set on every completed find and on trigger finds; this class only clears it in Start.
		resetUserPenalty = true;

        // Disabling the collider here stops later raycasts from hitting the object and makes it
        // ineligible in ShowHint.
        StartObjectFoundAnimation(arg0_collider);

        if (arg0_collider.name == "clickMe_questObj_Stone+tablet")
        {
            //save game as finished
            OpenWorldGameManager.projectUserDetail_CurrentUser.GameFinished = true;
        }

        try
        {
            // 12 means no objectText slot matched, and 999 means an empty slot matched. 999 names
            // no scene object, so its AddComponent call ends in the inner empty catch. The outer
            // catch covers DetermineChangedWord itself, for example when an objectText slot cannot
            // be found.
            string getIndexToModify = DetermineChangedWord(activeObjectListForGUIText[arg1_index]);
            if(getIndexToModify != "12")
            {
                try
                {
                    StartObjectFoundGUIAnimation(GameObject.Find("objectText" + getIndexToModify));
                }
                catch
                {

                }

            }
        }
        catch
        {

        }

        // nr defaults to 1, which counts this find on top of the counts as they stand, before
        // ObjectFound is set and the refresh is requested.
        ModifyGuiObjectCounter();
        activeObjectListForGUIText[arg1_index].ObjectFound = true;

        RequestRefreshGUIListAndXMLFile();
    }

    //---------------------------------------------------------------------------------
    private string DetermineChangedWord(ProjectHiddenObjectLevel_Template arg0_projectHiddenObjectLevel_Template)
    {
        // i is the returned slot index among objectText0 to objectText11. Each slot's last two
        // words (or only word) are looked for in the object name, with + read as a space. For
        // example, the slot text Old rusty axe gives rusty axe, which occurs in a name ending
        // rusty+axe. An empty slot splits to one empty string, which every name contains, so it
        // stops the search with 999; no match leaves i at 12.
        int i;
        string objToDetermine = arg0_projectHiddenObjectLevel_Template.ObjectName.Replace("+", " ");

        for (i = 0; i < 12; i++)
        {
            string[] listOfItems = GameObject.Find("objectText" + i).GetComponent<TextMesh>().text.Split(' ');
            string InterestingPart = null;

            if (listOfItems.Length > 1)
            {
                InterestingPart = listOfItems[listOfItems.Length - 2] + " " + listOfItems[listOfItems.Length - 1];
            }
            if (listOfItems.Length == 1)
            {
                InterestingPart = listOfItems[listOfItems.Length - 1];
            }
            if (listOfItems.Length == 0)
            {
                InterestingPart = GameObject.Find("objectText" + i).GetComponent<TextMesh>().text;
            }
                
                if (objToDetermine.Contains(InterestingPart))
                {
                    if (GameObject.Find("objectText" + i).GetComponent<TextMesh>().text == string.Empty)
                    {
                        i = 999;
                    }
                    break;
                }
        }

        return i.ToString();
    }

    /// <summary>
    /// Picks a hint target and points the particle hint at it, plus the off-screen arrow when
    /// needed. It returns true when an eligible object was found. The list must not be empty,
    /// because entry 0 is read even when Count is 0.
    /// </summary>
    private bool ShowHint()
    {
        //this plays the sound for hit and make the obj glow
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("hintClicked", 1f, false);

        bool toReturn = false;

        // Starts at a random entry and steps forward cyclically past ineligible ones: shape
        // entries, found ones, open/close objects, disabled colliders and Stone+tablet. It takes
        // at most Count - 1 steps. For example, with Count 5, start 3, entries 3 and 4 found and
        // entry 0 eligible, the walk goes 3, 4, then 0.
        int index = UnityEngine.Random.Range(0, activeObjectListForGUIText.Count);
        int tried = 0;
        while ((activeObjectListForGUIText[index].ObjectName.Contains("shape") == true
            || activeObjectListForGUIText[index].ObjectFound == true
            || activeObjectListForGUIText[index].ObjectName.Contains("clickMe_Object") == true
            || GameObject.Find(activeObjectListForGUIText[index].ObjectName).collider.enabled == false
            || activeObjectListForGUIText[index].ObjectName.Contains("Stone+tablet"))
            && ++tried < activeObjectListForGUIText.Count)
        {
            index = (index + 1) % activeObjectListForGUIText.Count;
        }

        // The loop also stops when its steps run out, so the final entry is checked again here;
        // false means no eligible object was left.
        if (activeObjectListForGUIText[index].ObjectName.Contains("shape") == false
            && activeObjectListForGUIText[index].ObjectFound == false
            && activeObjectListForGUIText[index].ObjectName.Contains("clickMe_Object") == false
            && activeObjectListForGUIText[index].ObjectName.Contains("Stone+tablet") == false
            && GameObject.Find(activeObjectListForGUIText[index].ObjectName).collider.enabled == true)
        {
            try
            {
                // If the arrow already has a target whose collider is still enabled, that earlier
                // target is used instead of the new pick. Repeated hints therefore stay on one
                // object until it is found and its collider is disabled. If reading the arrow's
                // target throws, the catch points at the new pick.
                GameObject arrowTarget = GameObject.Find(gameObject.GetComponent<ArrowOffStageHintObj>().targetObject.name);

                if (arrowTarget.collider.enabled == true)
                {
                    Debug.Log("if1");
                    gameObject.GetComponent<HintAnimation>().PointAtHiddenObject(GameObject.Find("zzParticleSystemLoop"),
                                                                            arrowTarget);
                    // The arrow is only used when HintAnimation reports that the object is not on
                    // stage.
                    if (gameObject.GetComponent<HintAnimation>().HiddenObjectIsOnStage() == false)
                    {
                        Debug.Log("if2");
                        gameObject.GetComponent<ArrowOffStageHintObj>().targetObject = arrowTarget;
                        ShowArrow(arrowTarget.transform.position);
                    }
                }
                else
                {
                    Debug.Log("else1");
                    gameObject.GetComponent<HintAnimation>().PointAtHiddenObject(GameObject.Find("zzParticleSystemLoop"),
                                                                            GameObject.Find(activeObjectListForGUIText[index].ObjectName));
                    if (gameObject.GetComponent<HintAnimation>().HiddenObjectIsOnStage() == false)
                    {
                        Debug.Log("if3");
                        gameObject.GetComponent<ArrowOffStageHintObj>().targetObject = GameObject.Find(activeObjectListForGUIText[index].ObjectName);
                        ShowArrow(GameObject.Find(activeObjectListForGUIText[index].ObjectName).transform.position);
                    }
                }
            }
            catch (System.Exception)
            {
                gameObject.GetComponent<HintAnimation>().PointAtHiddenObject(GameObject.Find("zzParticleSystemLoop"),
                                                                        GameObject.Find(activeObjectListForGUIText[index].ObjectName));
                if (gameObject.GetComponent<HintAnimation>().HiddenObjectIsOnStage() == false)
                {
                    Debug.Log("if4");
                    gameObject.GetComponent<ArrowOffStageHintObj>().targetObject = GameObject.Find(activeObjectListForGUIText[index].ObjectName);
                    ShowArrow(GameObject.Find(activeObjectListForGUIText[index].ObjectName).transform.position);
                }
            }



            toReturn = true;
        }
        else
        {
            Debug.Log("nuuuuuuuuuuuuuuuuuuuuuu");
        }

        return toReturn;
    }

    private void ShowArrow(Vector3 target)
    {
        gameObject.GetComponent<ArrowOffStageHintObj>().PointAt(target);
    }

    /// <summary>
    /// Normal mode leaves shape-list entries and open objects out of both counts. For example, 20
    /// entries, 4 shapes, 2 open and 10 not found give 14 to find and 20 - 10 - 2 + 1 = 9 found.
    /// Shape mode counts only the shape list: 4 shapes with 3 not found give 4 to find and 2 found,
    /// with nr = 1.
    /// </summary>
    public void ModifyGuiObjectCounter(int nr = 1)
    {
        if (!GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().shapeMode)
        {
            totalObjToFind = activeObjectListForGUIText.Count - HorizontalGUIObjectTextList.usedObjectListForShape.Count -
                GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().openObjects;
            totalFoundObjects = activeObjectListForGUIText.Count - HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount -
                GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().openObjects + nr;
        }
        else
        {
            totalObjToFind = HorizontalGUIObjectTextList.usedObjectListForShape.Count;
            totalFoundObjects = HorizontalGUIObjectTextList.usedObjectListForShape.Count - HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount + nr;
        }
       

        gameObject.GetComponent<GuiObjectsCounterAnimation>().updateGuiCounter(totalFoundObjects, totalObjToFind);
    }

    private void StartObjectFoundGUIAnimation(GameObject ListItem)
    {
        ListItem.AddComponent<ObjectFoundGUIAnimation>();
    }

    /// <summary>
    /// Only sets the static flag on OpenWorldGameManager; nothing in this class performs the
    /// refresh.
    /// </summary>
    private void RequestRefreshGUIListAndXMLFile()
    {
        OpenWorldGameManager.refreshHorizontalGUIObjectTextList = true;
    }


    /// <summary>
    /// The found object must carry a BoxCollider. Disabling it keeps the object from being hit by
    /// later clicks or chosen by ShowHint.
    /// </summary>
    private void StartObjectFoundAnimation(Collider arg0_ActiveObjFound)
    {
        arg0_ActiveObjFound.gameObject.AddComponent<ObjectFoundLevelAnimation>();
        arg0_ActiveObjFound.gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Entry point that hands a new level's lists to this class, and it must run before clicks are
    /// processed. It starts the level music and the ambient sound named after the level plus _amb,
    /// logging any failure there. It then stores both lists and resets the shared statics, so the
    /// next Update performs start-up.
    /// </summary>
    internal static void RecieveActiveObjectList(List<ProjectHiddenObjectLevel_Template> arg0_ActiveObjectList,
                                                List<HiddenObjectLevel_Template> arg1_ObjectPropretiesListFromXML)
    {
        GameObject goReferinta = GameObject.Find("Main Camera");

        goReferinta.GetComponent<SoundManager>().AddLoopSound("BG_Music_Level_1", true, 1f, true);
        try
        {
            goReferinta.GetComponent<SoundManager>().AddFxOnGo(goReferinta, Application.loadedLevelName + "_amb", 1f, true);
        }
        catch
        {
            Debug.Log("error ambiental music");
        }

        activeObjectListForGUIText = arg0_ActiveObjectList;
        objectPropretiesListFromXML = arg1_ObjectPropretiesListFromXML;
        thisProccesStarted = false;
        hintRequested = false;


        levelTriggerDestination = null;

        startNextLevelTimerIndex = 5;

        delayedStageCompleted = false;


        // levelTriggerFound is an instance field, so it is reset on the instance attached to the
        // Main Camera object.
        GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().levelTriggerFound = false;
    }



}
