/*
 * Drives the paged list of hidden objects the player still has to find, first as text group names
 * in pages of 12 and then as shape icons in pages of 7. The static StartHiddenObjectMode receives
 * the level's object list and XML properties. It moves shape-represented objects into
 * usedObjectListForShape, disabling their colliders and prefixing "_shape_" to their names. Update
 * then builds the group list, attaches unfound counts, and on each refresh recounts and redraws
 * the TextMesh and texture slots while arrow clicks move the page index. When no text objects
 * remain, a frame countdown restores the shape objects and swaps panels, and a second countdown
 * ends the stage once nothing is unfound. Most state is static, so ResetGuiLogic must run before
 * StartHiddenObjectMode, because it creates the shape list that sorting adds to.
 */
using UnityEngine;
using System.Collections.Generic;

public class HorizontalGUIObjectTextList:MonoBehaviour
{

    public GUISkin tempSomethingSkin;
    public AudioClip arrowClick;
    public AudioClip bgMusic;


    //initial setup

    static bool musicStarted;

    /// <summary>
    /// Set true once PrepareObjectsForGUIDisplay has built the group list; it also gates arrow
    /// clicks, and SortObjectsByTextAndShape clears it so the list is rebuilt for the new object
    /// set.
    /// </summary>
    static bool thisProccesStarted;
    /// <summary>
    /// Set by SortObjectsByTextAndShape; together with a false thisProccesStarted it makes the next
    /// Update build the group name list.
    /// </summary>
    static bool enableHiddenObjectMode;
    /// <summary>
    /// Set at the end of PrepareObjectsForGUIDisplay; it lets the counting step run in the same
    /// Update, and only once, because of the flag below.
    /// </summary>
    static bool usedObjectGUIDisplayListReady;
    /// <summary>
    /// True after the group names have been turned into "count*name" entries; from then on the
    /// refresh and panel block in Update runs every frame.
    /// </summary>
    static bool usedObjectGuiDisplaySearchForActiveItems;

    /// <summary>
    /// Set once the shape countdown expires, so the switch to shape mode happens only once until
    /// ResetGuiLogic clears it.
    /// </summary>
    public static bool swichToShape;
    /// <summary>
    /// Chooses which list the arrows, periodic checks and redraws work on;
    /// SortObjectsByTextAndShape also checks it so objects are not moved to the shape list after
    /// the shape step has begun.
    /// </summary>
    static bool shapeStepStarted;

    /// <summary>
    /// Becomes true after the first refresh has drawn the lists; both the shape-mode and the
    /// stage-completed countdowns wait for it, so the zero counters before the first count cannot
    /// end the text step or the level early.
    /// </summary>
    static bool guiSetUpDone;
    /// <summary>
    /// Set true by every shape list redraw and false while the shape countdown runs; Update raises
    /// or lowers the panel holder from it on every frame when no click blocker is needed.
    /// </summary>
    static bool gUIPannelHolderNeededUp;
    /// <summary>
    /// Set by navigation, arrow updates and list building; the refresh block in Update recounts and
    /// redraws when it is set, then clears it.
    /// </summary>
    bool refreshNeededGUITextManager;


    //page management for text

    bool firstPageFoundAll;
    /// <summary>
    /// Each text page flag covers 12 display entries (page one 0–11, page two 12–23, page three
    /// 24–35, page four 36–47); true means every group on that page has a zero count, or the page
    /// lies past the list's end, and navigation skips such pages.
    /// </summary>
    bool secondPageFoundAll;
    bool thirdPageFoundAll;
    bool forthPageFoundAll;


    //page management for shape
    bool firstPageShapeFoundAll;
    /// <summary>
    /// Shape page flags work the same way over pages of 7 (0–6, 7–13, 14–20, 21–27, 28–34), judged
    /// by each object's ObjectFound.
    /// </summary>
    bool secondPageShapeFoundAll;
    bool thirdPageShapeFoundAll;
    bool forthPageShapeFoundAll;
    bool fifthPageShapeFoundAll;

    /// <summary>
    /// Holds every object of the level; shape objects stay in it with a "_shape_" name prefix until
    /// the shape step strips it, and the list is handed to HiddenObjectLevelUserInteraction at the
    /// switch.
    /// </summary>
    static List<ProjectHiddenObjectLevel_Template> usedObjectListForGUIText;

    /// <summary>
    /// Holds the same object references as the text list, so an ObjectFound change made through
    /// either list shows in both.
    /// </summary>
    public static List<ProjectHiddenObjectLevel_Template> usedObjectListForShape;
    /// <summary>
    /// XML properties per object; only ShapeRepresentation and ENGGuiName are read here, to pick
    /// the shape objects.
    /// </summary>
    static List<HiddenObjectLevel_Template> objectPropretiesListFromXML;
    /// <summary>
    /// First filled with group keys, then replaced by entries of the form "count*name", where count
    /// is the number of unfound objects in that group when the counts were taken.
    /// </summary>
    public List<string> usedObjectGUIDisplayList; //numbr_nume this lists contains also the object number

    /// <summary>
    /// Index of the last entry on the shown text page: 11, 23, 35 or 47; the page starts at this
    /// value minus 11.
    /// </summary>
    static int objTextListIndex;
    /// <summary>
    /// Index of the last entry on the shown shape page: 6, 13, 20, 27 or 34; the page starts at
    /// this value minus 6.
    /// </summary>
    static int objShapeListIndex;





    /// <summary>
    /// Unfound objects whose names lack "_shape_" and "clickMe_Object_"; when it reaches zero the
    /// shape-mode countdown starts.
    /// </summary>
    public int totalLevelObjRepresentatedByText;
    /// <summary>
    /// All unfound objects except "clickMe_Object_" ones; zero starts the stage-completed
    /// countdown, and in C02L02 the values 2 and 1 drive the final camera sequence.
    /// </summary>
    public static int totalLevelObjectNotFoundCount;


    /// <summary>
    /// Loaded in Start and put on every shape slot before a redraw so empty slots show nothing.
    /// </summary>
    Texture2D transparentTexture;


    /// <summary>
    /// Counts down by 0.1 per frame, not per second: from the 5 set by ResetGuiLogic it takes about
    /// 50 frames to pass below zero.
    /// </summary>
    static float timerStartShapeMode;
    /// <summary>
    /// Same frame-based countdown for the end of the stage; EndCurentHiddelLevel puts it back to 5.
    /// </summary>
    public static float timerStageCompleted;

    public static bool showDebugSkipOption;

    public Texture2D levelTriggerPannelTexture;

    /// <summary>
    /// Number of "clickMe_Object_" entries, recounted on each refresh; they are excluded from both
    /// unfound totals.
    /// </summary>
    public int openObjects;



    public bool shapeMode;
    /// <summary>
    /// Grows by 0.1 each frame; passing 5 triggers the periodic arrow check, so that check runs
    /// about every 50 frames.
    /// </summary>
    float itemsListRefreshTimer;

    /// <summary>
    /// Set when the C02L02 final camera pan starts, so the pan setup runs once.
    /// </summary>
    public static bool lastObjectAnimation;
    /// <summary>
    /// Set when the zoom-in reaches its target depth; from then the level holder's open and fade
    /// flags are set on every frame.
    /// </summary>
    public static bool zoomedIn;
    /// <summary>
    /// Set in C02L02 when the ship is one of the last two unfound objects, which stops the final
    /// pan from starting.
    /// </summary>
    bool lastObjectIsShip = false;




    // Use this for initialization
    void Start()
    {

        objTextListIndex = 11;   // variable for stating and player movement in the gui list
        objShapeListIndex = 6;  // variable for stating and player movement in the gui list

        // Starting above 5 makes the first Update run the arrow check at once.
        itemsListRefreshTimer = 10f;  // timer for collider detection routines
        thisProccesStarted = false;   // true when all the hidden objects are processed  (numbered)
        enableHiddenObjectMode = false; // when true populates the gui list  for hidden object level

        shapeMode = false;

        usedObjectGuiDisplaySearchForActiveItems = false;


        firstPageFoundAll = false;
        secondPageFoundAll = false;
        thirdPageFoundAll = false;
        forthPageFoundAll = false;


        firstPageShapeFoundAll = false;
        secondPageShapeFoundAll = false;
        thirdPageShapeFoundAll = false;
        forthPageShapeFoundAll = false;
        fifthPageShapeFoundAll = false;


        // The transparent texture is used to blank shape slots before each redraw.
        transparentTexture = (Texture2D)Resources.Load("transparent");



    }






    /// <summary>
    /// Runs the steps in a fixed order each frame: the periodic arrow check, arrow clicks, building
    /// the list, counting, refresh and redraw, the shape-mode switch, the C02L02 ending, then stage
    /// completion. Building, counting and the first refresh all happen in one frame, because each
    /// step sets the flag that the next one checks further down the method.
    /// </summary>
    void Update()
    {

        // The timer is tied to frames, so the check interval depends on the frame rate.
        itemsListRefreshTimer += 0.1f;

        // collider detection routine  for selecting the objects from the gui so to automaticly trigger the selection of that objcet , on the open world
        if (itemsListRefreshTimer > 5)
        {
            // The check runs only while no "CubPtBifa(Clone)" object exists and the DialogueAccept
            // collider is disabled; it re-applies page skipping and arrow visibility for whichever
            // list is active.
            if (!shapeStepStarted)
            {
                try
                {
                    // The self-assignment only tests whether the object exists: when Find returns
                    // null the access throws, and control moves into the catch that does the real
                    // work.
                    GameObject.Find("CubPtBifa(Clone)").name = GameObject.Find("CubPtBifa(Clone)").name;
                }
                catch
                {
                    if (!GameObject.Find("DialogueAccept").GetComponent<BoxCollider>().enabled)
                    {
                        ProccesThem();
                    }
                }

            }
            else
            {
                try
                {
                    // Same existence test as above, used for the shape list.
                    GameObject.Find("CubPtBifa(Clone)").name = GameObject.Find("CubPtBifa(Clone)").name;
                }
                catch
                {
                    if (!GameObject.Find("DialogueAccept").GetComponent<BoxCollider>().enabled)
                    {
                        ProccesThemByShape();
                    }
                }

            }


            // Restarting from 0 means another 50 or so increments before the next check.
            itemsListRefreshTimer = 0;
        }







        // KEY PRESS EVENT
        if (Input.GetButtonDown("Fire1") && Time.timeScale == 1 && thisProccesStarted && !DialogueManager.thisEnabled && !(GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>()).CheckIfClickBlockerIsRequered())
        {
            // Clicks count only when time is unpaused, the list has been built, no dialogue is
            // open and no click blocker is required; a ray from the mouse position is matched by
            // collider name against the arrows and the skip button.
            RaycastHit moveArrowsHit = new RaycastHit();
            Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out moveArrowsHit))
            {


                // Left arrow: go back one page, then step back further if the page landed on is
                // fully found.
                if (moveArrowsHit.collider.name == "textArrowLeft")  // player clicks the left arrow 
                {
                    GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);

                    // Found-object markers are removed before the page changes so they do not stay
                    // over entries from another page.
                    DestroyObjectFoundGUIAnimations();
                    if (!shapeStepStarted)
                    {
                        // At the first page (11) the index stays put. Example: from 35 the index
                        // drops to 23, and if page two is all found the check below moves it on to
                        // 11.
                        if (objTextListIndex > 11)
                        {
                            objTextListIndex -= 12;
                        }





                        // Each check compares only against its own page's index and runs in page
                        // order, so one click skips back at most one found page here; ProccesThem
                        // then re-applies forward skips and sets the arrows.
                        if (secondPageFoundAll)
                        {

                            if (objTextListIndex == 23)
                            {
                                objTextListIndex = 11;
                                refreshNeededGUITextManager = true;
                            }
                        }

                        if (thirdPageFoundAll)
                        {
                            if (objTextListIndex == 35)
                            {
                                objTextListIndex = 23;
                                refreshNeededGUITextManager = true;

                            }
                        }
                        if (forthPageFoundAll)
                        {
                            if (objTextListIndex == 47)
                            {
                                objTextListIndex = 35;
                                refreshNeededGUITextManager = true;

                            }
                        }

                        ProccesThem();

                    }
                    else
                    {
                        // Same backward step for the shape list with pages of 7; at 6 it stays.
                        if (objShapeListIndex > 6)
                        {
                            objShapeListIndex -= 7;
                        }


                        if (secondPageShapeFoundAll)
                        {

                            if (objShapeListIndex == 13)
                            {
                                objShapeListIndex = 6;
                                refreshNeededGUITextManager = true;
                            }
                        }

                        if (thirdPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 20)
                            {
                                objShapeListIndex = 13;
                                refreshNeededGUITextManager = true;

                            }
                        }
                        if (forthPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 27)
                            {
                                objShapeListIndex = 20;
                                refreshNeededGUITextManager = true;

                            }
                        }

                        if (fifthPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 34)
                            {
                                objShapeListIndex = 27;
                                refreshNeededGUITextManager = true;

                            }
                        }
                        ProccesThemByShape();


                    }





                    // This refresh happens later in the same Update, so the new page is drawn in
                    // the frame of the click.
                    refreshNeededGUITextManager = true;


                }

                if (moveArrowsHit.collider.name == "textArrowRight") // player clicks the right arrow 
                {
                    GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
                    DestroyObjectFoundGUIAnimations();
                    if (!shapeStepStarted)
                    {
                        // Moves forward only while entries exist past the current page's end.
                        // Example: with 20 entries, 11 becomes 23, but at 23 the test 20 > 23
                        // fails and the index stays.
                        if (usedObjectGUIDisplayList.Count > objTextListIndex)
                        {
                            objTextListIndex += 12;
                        }


                        // Found pages are skipped forward in page order, and a fully found page
                        // four wraps to the first page at 11.
                        if (firstPageFoundAll)
                        {
                            if (objTextListIndex == 11)
                            {
                                objTextListIndex = 23;

                                refreshNeededGUITextManager = true;
                            }
                        }
                        if (secondPageFoundAll)
                        {
                            if (objTextListIndex == 23)
                            {
                                objTextListIndex = 35;
                                refreshNeededGUITextManager = true;

                            }
                        }

                        if (thirdPageFoundAll)
                        {
                            if (objTextListIndex == 35)
                            {
                                objTextListIndex = 47;
                                refreshNeededGUITextManager = true;

                            }
                        }
                        if (forthPageFoundAll)
                        {
                            if (objTextListIndex == 47)
                            {
                                objTextListIndex = 11;
                                refreshNeededGUITextManager = true;

                            }
                        }
                        ProccesThem();


                    }
                    else
                    {
                        // Shape list forward step; a fully found page five wraps to 6.
                        if (usedObjectListForShape.Count > objShapeListIndex)
                        {
                            objShapeListIndex += 7;
                        }
                        if (firstPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 6)
                            {
                                objShapeListIndex = 13;

                                refreshNeededGUITextManager = true;
                            }
                        }

                        if (secondPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 13)
                            {
                                objShapeListIndex = 20;
                                refreshNeededGUITextManager = true;

                            }
                        }

                        if (thirdPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 20)
                            {
                                objShapeListIndex = 27;
                                refreshNeededGUITextManager = true;

                            }
                        }

                        if (forthPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 27)
                            {
                                objShapeListIndex = 34;
                                refreshNeededGUITextManager = true;

                            }
                        }

                        if (fifthPageShapeFoundAll)
                        {
                            if (objShapeListIndex == 34)
                            {
                                objShapeListIndex = 6;
                                refreshNeededGUITextManager = true;

                            }
                        }
                        ProccesThemByShape();


                    }

                    refreshNeededGUITextManager = true;


                }
                // The skip button only raises the flag; OnGUI draws the confirmation panel while
                // it is set.
                if (moveArrowsHit.collider.name == "SkipButton")
                {
                    ShowDebugSkipOption();
                }
            }




        }
        // END KEY PRESS EVENT






        // FIRST PART , PREPARING THE OBJECTS
        if (enableHiddenObjectMode && !thisProccesStarted)
        {

            // A fresh list is made for each StartHiddenObjectMode, so groups from an earlier level
            // are not carried over.
            usedObjectGUIDisplayList = new List<string>();
            PrepareObjectsForGUIDisplay(); // first it puts together a array , then for every element in the array will check in the list for all the active objects of the same group (that need to be find by the player)

            thisProccesStarted = true;
        }
        // END PREPARING THE OBJECTS


        if (usedObjectGUIDisplayListReady && !usedObjectGuiDisplaySearchForActiveItems)
        {
            // Replaces each group key with "count*name". It runs once per build because the flag
            // set next blocks it afterwards.
            DetermineSameGroupActiveObjectsCount();
            usedObjectGuiDisplaySearchForActiveItems = true;

        }

        if (usedObjectGuiDisplaySearchForActiveItems)
        {

            // Counts are refreshed before drawing so the totals used by the countdowns below match
            // what is shown.
            if (refreshNeededGUITextManager)
            {
                DetermineIfLevelContainsMoreHiddenObjects();

                // Each redraw sits in its own try so an exception in one, such as a missing slot
                // object, does not stop the other; exceptions are swallowed.
                try
                {

                    ClearSetAndDisplayGUITextObjList();
                }
                catch
                {
                }

                try
                {
                    ClearSetAndDisplayGUIShapeObjList();
                }
                catch
                { }
                refreshNeededGUITextManager = false;
                // Marks that the lists have been drawn at least once, which enables both
                // countdowns.
                guiSetUpDone = true;
            }



            // The panel holder is set every frame from gUIPannelHolderNeededUp, but only while no
            // click blocker is required.
            if (!(GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>()).CheckIfClickBlockerIsRequered())
            {
                if (gUIPannelHolderNeededUp)
                {
                    (GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>()).RaiseGUIPannelHolder();
                }
                else
                {
                    (GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>()).LowerGUIPannelHolder();
                }
            }

        }



        // resarcirea obiectelor de tip forma la sfarsitul modului de cautare dupa text
        if (totalLevelObjRepresentatedByText == 0 && !swichToShape && !shapeStepStarted && guiSetUpDone && !DialogueManager.thisEnabled)
        {
            // Runs only once all text objects are found, the GUI is built and no dialogue is open;
            // lowering the panel signals the end of the text step.
            timerStartShapeMode -= 0.1f;
            gUIPannelHolderNeededUp = false;
        }

        // Once the countdown passes below zero, the switch happens a single time: objects are
        // restored, the panel swaps, the list is handed to HiddenObjectLevelUserInteraction and
        // OpenWorldGameManager is asked to refresh.
        if (timerStartShapeMode < 0 && !swichToShape)
        {
            shapeStepStarted = true;
            StartHiddenObjByShapeMode();
            HiddenObjectLevelUserInteraction.activeObjectListForGUIText = usedObjectListForGUIText;
            OpenWorldGameManager.refreshHorizontalGUIObjectTextList = true;
            timerStartShapeMode = 5;
            swichToShape = true;
        }

        //end of reinstate


        // STAGE COMPLETED


        if (Application.loadedLevelName == "C02L02A")
        {
            lastObjectIsShip = false;
        }

        // In C02L02 the last-object sequence starts when one unfound object remains, unless a hint
        // camera move is active or the ship was marked as one of the last two.
        if (Application.loadedLevelName == "C02L02" && !lastObjectAnimation && !GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked && !lastObjectIsShip)
        {
            // With two objects left, an unfound ship among them sets lastObjectIsShip, which
            // blocks the one-left branch on later frames.
            if (totalLevelObjectNotFoundCount == 2)
            {

                for (int i = 0; i < usedObjectListForGUIText.Count; i++)
                {
                    if (usedObjectListForGUIText[i].ObjectName == "clickMe_questObj_Ship+model" && usedObjectListForGUIText[i].ObjectFound == false)
                    {
                        lastObjectIsShip = true;
                        Debug.Log("corabia e ultimul obiect");
                    }
                }
            }

            else if (totalLevelObjectNotFoundCount == 1)
            {
                // Starts the pan once: the end blocker is removed and the camera offset to a fixed
                // target point is handed to MoveSlideCamera03.
                lastObjectAnimation = true;
                Destroy(GameObject.Find("EndGameBlocker"));
                Vector3 target = new Vector3(8.84f, 1.1f, -18.0f);
                // World point at the screen centre, at a depth of the camera's z plus 30.
                Vector3 camCoor = GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, GameObject.Find("Main Camera").transform.position.z + 30f));
                // An exact result of (0, 0, -30) is replaced by a fixed camera position at x -9.6,
                // z -30.
                if (camCoor.x == 0 && camCoor.y == 0 && camCoor.z == -30)
                {
                    Debug.Log("aici nu");
                    camCoor.z = -30;
                    camCoor.x = -9.6f;
                    GameObject.Find("Main Camera").transform.position = camCoor;
                }

                // hintWasClicked stays true while MoveSlideCamera03 uses these offsets; the zoom
                // block below waits until it is false again.
                GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked = true;
                GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().xPoz = camCoor.x - target.x;
                GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().yPoz = camCoor.y - target.y;

            }

        }

        // After the pan, the camera moves forward 0.2 per frame until z reaches -18; from -30 that
        // takes 60 frames.
        if (lastObjectAnimation && !GameObject.Find("Main Camera").GetComponent<MoveSlideCamera03>().hintWasClicked && !zoomedIn)
        {

            Vector3 zoomInCam = GameObject.Find("Main Camera").transform.position;
            // A camera z of exactly 0 is treated as -30 before zooming.
            if (zoomInCam.z == 0)
            {
                zoomInCam.z = -30;
            }
            if (zoomInCam.z < -18)
            {
                zoomInCam.z += 0.2f;
                GameObject.Find("Main Camera").transform.position = zoomInCam;
            }
            else
                zoomedIn = true;

        }


        // Runs on every frame after the zoom, setting the level holder's open and fade flags each
        // time.
        if (zoomedIn)
        {
            GameObject.Find("LevelHolder_C02L02").GetComponent<ClickOnOpenCloseObject_02>().thisIsOpened = true;
            GameObject.Find("LevelHolder_C02L02").GetComponent<ClickOnOpenCloseObject_02>().startFadeEffect = true;
        }


        // Stage completion: about 50 frames after nothing is left unfound, sounds fade, the "Done"
        // dialogue is shown and delayedStageCompleted is set so this block stops.
        if (!HiddenObjectLevelUserInteraction.delayedStageCompleted && !DialogueManager.thisEnabled)
        {
            if (totalLevelObjectNotFoundCount == 0 && guiSetUpDone )
            {
                timerStageCompleted -= 0.1f;
            }
            if (timerStageCompleted < 0)
            {
               GameObject.Find("Main Camera").GetComponent<SoundManager>().StopSoundsWithFade();
                (GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>()).CustomCallShowDialogue_StartEndLevel("Done");
                HiddenObjectLevelUserInteraction.delayedStageCompleted = true;

            }
        }


    }






    //process the shape hidden object gui list ** ********************
    void ProccesThemByShape()
    {


        // Forward skips run in page order, so a run of found pages is passed in one call. Example:
        // at 6 with pages one and two found, 6 becomes 13 and then 20. The page-five wrap to 6 is
        // not re-checked against page one in the same call.
        if (firstPageShapeFoundAll)
        {
            if (objShapeListIndex == 6)
            {
                objShapeListIndex = 13;

                refreshNeededGUITextManager = true;
            }
        }

        if (secondPageShapeFoundAll)
        {
            if (objShapeListIndex == 13)
            {
                objShapeListIndex = 20;
                refreshNeededGUITextManager = true;

            }
        }

        if (thirdPageShapeFoundAll)
        {
            if (objShapeListIndex == 20)
            {
                objShapeListIndex = 27;
                refreshNeededGUITextManager = true;

            }
        }

        if (forthPageShapeFoundAll)
        {
            if (objShapeListIndex == 27)
            {
                objShapeListIndex = 34;
                refreshNeededGUITextManager = true;

            }
        }

        if (fifthPageShapeFoundAll)
        {
            if (objShapeListIndex == 34)
            {
                objShapeListIndex = 6;
                refreshNeededGUITextManager = true;

            }
        }



        // Arrow visibility: on a page, the right arrow shows if any later page still has an
        // unfound item and the left arrow if any earlier one does; each branch also requests a
        // redraw.
        if (objShapeListIndex == 6)
        {


            HideLeftArrow();
            if (!secondPageShapeFoundAll || !thirdPageShapeFoundAll || !forthPageShapeFoundAll || !fifthPageShapeFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }

        }
        if (objShapeListIndex == 13)
        {


            if (!thirdPageShapeFoundAll || !forthPageShapeFoundAll || !fifthPageShapeFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }
            if (!firstPageShapeFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }

        }
        if (objShapeListIndex == 20)
        {

            if (!forthPageShapeFoundAll || !fifthPageShapeFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }
            if (!firstPageShapeFoundAll || !secondPageShapeFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }
        }
        if (objShapeListIndex == 27)
        {


            if (!fifthPageShapeFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }
            if (!firstPageShapeFoundAll || !secondPageShapeFoundAll || !thirdPageShapeFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }
        }
        // The last page never shows a right arrow.
        if (objShapeListIndex == 34)
        {

            HideRightArrow();
            if (!firstPageShapeFoundAll || !secondPageShapeFoundAll || !thirdPageShapeFoundAll || !forthPageShapeFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }
        }



    }

    //end of process shape hidden object gui list ************

    //process the text hidden object gui list ********************
    void ProccesThem()
    {


        // Text version of the forward skip, in page order, with page four wrapping to 11.
        if (firstPageFoundAll)
        {
            if (objTextListIndex == 11)
            {
                objTextListIndex = 23;
                refreshNeededGUITextManager = true;

            }
        }

        if (secondPageFoundAll)
        {

            if (objTextListIndex == 23)
            {
                objTextListIndex = 35;
                refreshNeededGUITextManager = true;

            }
        }

        if (thirdPageFoundAll)
        {
            if (objTextListIndex == 35)
            {
                objTextListIndex = 47;
                refreshNeededGUITextManager = true;

            }
        }
        if (forthPageFoundAll)
        {
            if (objTextListIndex == 47)
            {
                objTextListIndex = 11;
                refreshNeededGUITextManager = true;

            }
        }



        // Same arrow rules as the shape list over four pages of 12; the first page never shows a
        // left arrow.
        if (objTextListIndex == 11)
        {

            HideLeftArrow();
            if (!secondPageFoundAll || !thirdPageFoundAll || !forthPageFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }

        }
        if (objTextListIndex == 23)
        {

            if (!thirdPageFoundAll || !forthPageFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }
            if (!firstPageFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }

        }
        if (objTextListIndex == 35)
        {

            if (!forthPageFoundAll) { ShowRightArrow(); refreshNeededGUITextManager = true; }
            else { HideRightArrow(); refreshNeededGUITextManager = true; }
            if (!firstPageFoundAll || !secondPageFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }
        }
        // The last text page never shows a right arrow.
        if (objTextListIndex == 47)
        {

            HideRightArrow();
            if (!firstPageFoundAll || !secondPageFoundAll || !thirdPageFoundAll) { ShowLeftArrow(); refreshNeededGUITextManager = true; }
            else { HideLeftArrow(); refreshNeededGUITextManager = true; }
        }
    }
    //end of process the text hidden object gui list *******

    //check and allow shape obj list arrows ********
    void CheckAndAllowShapeObjListArrows()
    {

        // Scans the shape list page by page; a page flag is set true for each found item and set
        // false at the first unfound one, after which j jumps to the page's last index so the
        // loop's j++ starts the next page. Example: items 0–6 with item 3 unfound give false and
        // move on to j = 7.
        for (int j = 0; j < usedObjectListForShape.Count; j++)
        {

            if (j <= 6)
            {
                // Flags are not cleared first, so a page with no items keeps its old value; the
                // checks below settle those pages.
                if (usedObjectListForShape[j].ObjectFound == false) { firstPageShapeFoundAll = false; j = 6; }
                else { firstPageShapeFoundAll = true; }
            }
            if (j >= 7 && j <= 13)
            {
                if (usedObjectListForShape[j].ObjectFound == false) { secondPageShapeFoundAll = false; j = 13; }
                else { secondPageShapeFoundAll = true; }
            }
            if (j >= 14 && j <= 20)
            {
                if (usedObjectListForShape[j].ObjectFound == false) { thirdPageShapeFoundAll = false; j = 20; }
                else { thirdPageShapeFoundAll = true; }
            }
            if (j >= 21 && j <= 27)
            {
                if (usedObjectListForShape[j].ObjectFound == false) { forthPageShapeFoundAll = false; j = 27; }
                else { forthPageShapeFoundAll = true; }
            }
            if (j >= 28 && j <= 34)
            {
                if (usedObjectListForShape[j].ObjectFound == false) { fifthPageShapeFoundAll = false; j = 34; }
                else { fifthPageShapeFoundAll = true; }
            }
        }

        // Pages past the list's end count as fully found so navigation skips them. Example: 10
        // items meet Count <= 14, so pages three to five are true.
        if (usedObjectListForShape.Count <= 7) { secondPageShapeFoundAll = true; thirdPageShapeFoundAll = true; forthPageShapeFoundAll = true; fifthPageShapeFoundAll = true; }
        if (usedObjectListForShape.Count <= 14) { thirdPageShapeFoundAll = true; forthPageShapeFoundAll = true; fifthPageShapeFoundAll = true; }
        if (usedObjectListForShape.Count <= 21) { forthPageShapeFoundAll = true; fifthPageShapeFoundAll = true; }
        if (usedObjectListForShape.Count <= 28) { fifthPageShapeFoundAll = true; }

    }

    //end of check and allow shape obj list arrows *******


    //check and allow text obj list arrows ********
    void CheckAndAllowTextObjListArrows()
    {

        // Same page scan over the text list in pages of 12, where an entry counts as found when
        // its count is 0. Entries must already be in "count*name" form, because a bare name would
        // make ToInt32 throw.
        for (int i = 0; i < usedObjectGUIDisplayList.Count; i++)
        {
            // Part 0 holds the count and part 1 the display name.
            string[] temp = usedObjectGUIDisplayList[i].Split('*');
            if (i <= 11)
            {

                if (System.Convert.ToInt32(temp[0]) != 0) { firstPageFoundAll = false; i = 11; }
                else { firstPageFoundAll = true; }
            }

            if (i >= 12 && i <= 23)
            {

                if (System.Convert.ToInt32(temp[0]) != 0) { secondPageFoundAll = false; i = 23; }
                else { secondPageFoundAll = true; }
            }

            if (i >= 24 && i <= 35)
            {

                if (System.Convert.ToInt32(temp[0]) != 0) { thirdPageFoundAll = false; i = 35; }
                else { thirdPageFoundAll = true; }
            }

            if (i >= 36 && i <= 47)
            {

                if (System.Convert.ToInt32(temp[0]) != 0) { forthPageFoundAll = false; i = 47; }
                else { forthPageFoundAll = true; }
            }

        }

        // Pages past the end are forced true. Example: 20 entries meet Count <= 24, so pages three
        // and four are skipped.
        if (usedObjectGUIDisplayList.Count <= 12)
        {
            secondPageFoundAll = true;
            thirdPageFoundAll = true;
            forthPageFoundAll = true;

        }
        if (usedObjectGUIDisplayList.Count <= 24)
        {
            thirdPageFoundAll = true;
            forthPageFoundAll = true;

        }
        if (usedObjectGUIDisplayList.Count <= 36)
        {
            forthPageFoundAll = true;

        }

    }
    //end of check and allow text obj list arrows *******


    // arrows
    void ShowLeftArrow()
    {
        // Shows the arrow by moving it back to its on-screen local position; a missing arrow is
        // ignored.
        try
        {
            GameObject.Find("textArrowLeft").transform.localPosition = new Vector3(-1.746478f, -1.97f, 12.08f);
        }
        catch
        { }
    }
    /// <summary>
    /// Arrows are hidden by moving them about 1000 units off to the side rather than deactivating
    /// them, so GameObject.Find, which returns only active objects, can still find them when they
    /// are shown again.
    /// </summary>
    void HideLeftArrow()
    {
        try
        {
            GameObject.Find("textArrowLeft").transform.localPosition = new Vector3(-1000.746460f, -1.97f, 12.08f);
        }
        catch
        {
        }
    }

    void ShowRightArrow()
    {
        try
        {
            GameObject.Find("textArrowRight").transform.localPosition = new Vector3(1.765713f, -1.97f, 12.08f);
        }
        catch
        { }
    }
    void HideRightArrow()
    {
        try
        {
            GameObject.Find("textArrowRight").transform.localPosition = new Vector3(1000.7657f, -1.97f, 12.08f);
        }
        catch
        { }
    }
    //end of arrows controll

    void DestroyObjectFoundGUIAnimations()
    {
        // Scans every GameObject in the scene on each arrow click and destroys those whose names
        // contain "CubPentruXInGUI".
        GameObject[] objectsInScene = (GameObject[])FindObjectsOfType(typeof(GameObject));

        for (int i = 0; i < objectsInScene.Length; i++)
        {
            if (objectsInScene[i].name.Contains("CubPentruXInGUI"))
            {
                Destroy(objectsInScene[i]);
            }
        }
    }

    /// <summary>
    /// Draws only the skip-level confirmation, at fixed coordinates, inside GUISizer's begin call
    /// with the assigned skin.
    /// </summary>
    void OnGUI()
    {
        GUISizer.BeginGUI();

        GUI.skin = tempSomethingSkin;


        if (showDebugSkipOption)
        {
            GUI.DrawTexture(new Rect(224.9f, 300f, 550f, 200f), levelTriggerPannelTexture);
            GUI.Label(new Rect(249.5f, 312f, 500f, 300f), "Skip level " + Application.loadedLevelName + " ?");

            // "Yes" ends the level at once; "No" only clears the flag so the panel stops drawing.
            if (GUI.Button(new Rect(357.0f, 400, 100f, 50f), "Yes"))
            {
                EndCurentHiddelLevel();
            }

            if (GUI.Button(new Rect(535.0f, 400f, 100f, 50f), "No"))
            {
                showDebugSkipOption = false;
            }
        }


    }

    /// <summary>
    /// Ends the level by instantiating the transition resource, restoring the text panel, clearing
    /// guiSetUpDone so the completion countdown stops, putting the completion timer back to 5,
    /// closing the skip panel and hiding the dialogue. Object found states are not changed.
    /// </summary>
    public void EndCurentHiddelLevel()
    {
        Instantiate(Resources.Load("Tranzitie Laterala"));
        ResetHiddenObjByShapeModeGraphix();
        guiSetUpDone = false;

        timerStageCompleted = 5;
        showDebugSkipOption = false;

        OpenWorldGameManager.HideDialogue();



    }


    /// <summary>
    /// Only raises the flag read by OnGUI.
    /// </summary>
    void ShowDebugSkipOption()
    {
        showDebugSkipOption = true;
    }



    //determine how many objects are left to find in the level
    public void DetermineIfLevelContainsMoreHiddenObjects()
    {
        
        // All three totals are rebuilt from zero on each refresh. Example: an unfound text object,
        // an unfound "_shape_" object and a "clickMe_Object_" one give 2 unfound, 1 text and 1
        // open.
        totalLevelObjectNotFoundCount = 0;
        totalLevelObjRepresentatedByText = 0;
        openObjects = 0;

        for (int i = 0; i < usedObjectListForGUIText.Count; i++)
        {
            // "clickMe_Object_" entries are counted apart and never count as unfound.
            if (!usedObjectListForGUIText[i].ObjectName.Contains("clickMe_Object_"))
            {
                if (usedObjectListForGUIText[i].ObjectFound == false)
                {
                    totalLevelObjectNotFoundCount++;
                    // After the shape switch strips the "_shape_" prefix, unfound shape objects
                    // add to the text total, but swichToShape already blocks the shape countdown.
                    if (!usedObjectListForGUIText[i].ObjectName.Contains("_shape_")) { totalLevelObjRepresentatedByText++; }

                }
            }
            else
            {
                openObjects++;
            }
        }
    }
    //end of determine

    //reinstate objects into level
    void StartHiddenObjByShapeMode()
    {

        // Restoring the objects before swapping the panels makes the shape objects clickable again
        // when their list appears.
        ReinstateObjByShapeIntoLevel();
        SetHiddenObjByShapeModeGraphix();

        shapeMode = true;
        GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().ModifyGuiObjectCounter(0);

    }

    /// <summary>
    /// Shows the shape panel and hides the text panel, both recursively.
    /// </summary>
    void SetHiddenObjByShapeModeGraphix()
    {
        OpenWorldGameManager.objectShapePannelReference.SetActiveRecursively(true);
        OpenWorldGameManager.objectTextPannelReference.SetActiveRecursively(false);



    }
    /// <summary>
    /// Static so ResetGuiLogic and EndCurentHiddelLevel can restore the text panel.
    /// </summary>
    static void ResetHiddenObjByShapeModeGraphix()
    {
        OpenWorldGameManager.objectShapePannelReference.SetActiveRecursively(false);
        OpenWorldGameManager.objectTextPannelReference.SetActiveRecursively(true);

    }

    /// <summary>
    /// Names containing "shape" lose the "_shape_" marker, and the restored name is used to find
    /// the scene object and re-enable its collider; a missing object is ignored. This edits the
    /// shared objects, so the shape list then holds the plain names used for texture lookups.
    /// </summary>
    void ReinstateObjByShapeIntoLevel()
    {
        for (int i = 0; i < usedObjectListForGUIText.Count; i++)
        {

            if (usedObjectListForGUIText[i].ObjectName.Contains("shape"))
            {
                usedObjectListForGUIText[i].ObjectName = usedObjectListForGUIText[i].ObjectName.Replace("_shape_", string.Empty);
                try
                {

                    GameObject.Find(usedObjectListForGUIText[i].ObjectName).GetComponent<BoxCollider>().enabled = true;
                }
                catch
                { }
            }
        }
    }
    //end of reinstate



    // GUI object list process zone ********  represented / not represented by text ****** 
    void ClearSetAndDisplayGUIShapeObjList()
    {

        // Always blanks slots shapeObj0 to shapeObj6 first, so in text mode the shape slots stay
        // empty.
        for (int i = 0; i < 7; i++)  // clearing
        {
            GameObject.Find("shapeObj" + i).renderer.material.mainTexture = transparentTexture;

        }

        if (shapeStepStarted)
        {
            CheckAndAllowShapeObjListArrows();

            int iterator = 0;
            // Fills slots from the page's first index up to objShapeListIndex, stopping early at
            // the list's end. Example: index 13 with 10 items puts items 7–9 in slots 0–2 and
            // leaves slots 3–6 transparent.
            for (int i = objShapeListIndex - 6; i < usedObjectListForShape.Count; i++)
            {
                if (i <= objShapeListIndex)
                {
                    Texture2D temp;
                    if (usedObjectListForShape[i].ObjectFound == true)
                    {
                        temp = (Texture2D)Resources.Load(usedObjectListForShape[i].ObjectName + "_Found");
                    }
                    else { temp = (Texture2D)Resources.Load(usedObjectListForShape[i].ObjectName + "_NotFound"); }
                    GameObject.Find("shapeObj" + iterator).renderer.material.mainTexture = temp;

                    iterator++;

                }
            }
        }

        // Set even in text mode, so any successful redraw asks for the panel holder to be raised.
        gUIPannelHolderNeededUp = true;
    }



    /// <summary>
    /// Clears the 12 text slots, then in text mode writes the current page: a zero count uses the
    /// found font, a count of one uses the quest font if a "clickMe_questObj_" object of that name
    /// exists and the not-found font otherwise, and larger counts show the count in brackets.
    /// </summary>
    public void ClearSetAndDisplayGUITextObjList()
    {


        for (int i = 0; i < 12; i++)
        {
            GameObject.Find("objectText" + i).GetComponent<TextMesh>().text = null;
        }


        if (!shapeStepStarted)
        {
            CheckAndAllowTextObjListArrows();
            shapeMode = false;






            int iterator = 0;
            // Maps entries from the page start up to objTextListIndex onto slots objectText0
            // onward, stopping at the list's end.
            for (int i = objTextListIndex - 11; i < usedObjectGUIDisplayList.Count; i++)
            {


                if (i <= objTextListIndex)
                {
                    // Example: "3*Old+Key" splits into "3" and "Old+Key" and is shown as "(3) Old
                    // Key".
                    string[] lineParts = usedObjectGUIDisplayList[i].Split('*');   // displayList should look like : n*ENG , where n = number of active objects in this text filed that are to be found

                    string displayText = null;
                    // Plus signs in group keys stand for spaces: they are replaced for display and
                    // put back for the scene lookup below.
                    lineParts[1] = lineParts[1].Replace('+', ' ');
                    if (System.Convert.ToInt32(lineParts[0]) == 0)
                    {
                        displayText = lineParts[1];
                        GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font = (Font)Resources.Load("BRITANIC_Obj_Found");
                        GameObject.Find("objectText" + iterator).GetComponent<Renderer>().material = GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font.material;
                    }

                    // Each font change also sets the renderer's material to that font's material
                    // so the text is drawn with the new font.
                    if (System.Convert.ToInt32(lineParts[0]) == 1)
                    {

                        displayText = lineParts[1];

                        string tempObjName = displayText.Replace(' ', '+');
                        try
                        {
                            // Self-assignment used only as an existence test: a missing object
                            // throws, and the catch picks the not-found font.
                            GameObject.Find("clickMe_questObj_" + tempObjName).name = GameObject.Find("clickMe_questObj_" + tempObjName).name;

                            GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font = (Font)Resources.Load("BRITANIC_Quest_Obj_Not_Found");
                            GameObject.Find("objectText" + iterator).GetComponent<Renderer>().material = GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font.material;

                        }
                        catch
                        {
                            GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font = (Font)Resources.Load("BRITANIC_Obj_Not_Found");
                            GameObject.Find("objectText" + iterator).GetComponent<Renderer>().material = GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font.material;
                        }

                    }

                    if (System.Convert.ToInt32(lineParts[0]) > 1)
                    {
                        displayText = "(" + lineParts[0] + ") " + lineParts[1];
                        GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font = (Font)Resources.Load("BRITANIC_Obj_Not_Found");
                        GameObject.Find("objectText" + iterator).GetComponent<Renderer>().material = GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().font.material;



                    }




                    GameObject.Find("objectText" + iterator).GetComponent<TextMesh>().text = displayText;
                    iterator++;

                }

            }



        }
    }
    // GUI section end******************


    void PrepareObjectsForGUIDisplay()
    {



        // Each text object's name is split on '_' and its third part becomes the group key, so
        // every name reaching here needs at least two underscores. Example:
        // "clickMe_questObj_Ship+model" gives "Ship+model". Open objects and shape objects are
        // left out, and keys keep their first-seen order without duplicates.
        for (int i = 0; i < usedObjectListForGUIText.Count; i++)
        {

            if (!usedObjectListForGUIText[i].ObjectName.Contains("clickMe_Object_") && !usedObjectListForGUIText[i].ObjectName.Contains("shape"))
            {
                string[] temp = usedObjectListForGUIText[i].ObjectName.Split('_');
                if (!usedObjectGUIDisplayList.Contains(temp[2]))
                {
                    usedObjectGUIDisplayList.Add(temp[2]);
                }

            }

        }

        // These flags let the counting step and the first refresh run later in the same Update.
        usedObjectGUIDisplayListReady = true;
        refreshNeededGUITextManager = true;




    }




    // create a new list generated by adding the number of active objects for every group registered in the usedObjectGUIDisplayList
    void DetermineSameGroupActiveObjectsCount()
    {
        // For each group, counts unfound objects in the whole list whose third name part matches
        // the key. A prefixed "_shape_" name splits into "", "shape", "clickMe", ... so its third
        // part is "clickMe" and it is not counted. The result goes into a new list that replaces
        // the old one.
        List<string> tempList = new List<string>();
        for (int i = 0; i < usedObjectGUIDisplayList.Count; i++)
        {
            int counter = 0;
            for (int j = 0; j < usedObjectListForGUIText.Count; j++)
            {
                if (usedObjectListForGUIText[j].ObjectName.Split('_')[2] == usedObjectGUIDisplayList[i] && usedObjectListForGUIText[j].ObjectFound == false)
                {
                    counter++;

                }
            }
            tempList.Add(counter + "*" + usedObjectGUIDisplayList[i]);
        }
        usedObjectGUIDisplayList.Clear();
        usedObjectGUIDisplayList = tempList;
    }

    //called by initialization callback of the script:  HiddenObjectLevelUserInteraction.cs
    internal static void StartHiddenObjectMode(List<ProjectHiddenObjectLevel_Template> arg0_UsedObjectList,List<HiddenObjectLevel_Template> arg1_ObjectPropretiesListFromXML)
    {
       
        // The lists are stored as references, so later ObjectFound changes made by their owner
        // show up here.
        usedObjectListForGUIText = arg0_UsedObjectList;
        objectPropretiesListFromXML = arg1_ObjectPropretiesListFromXML;

        SortObjectsByTextAndShape();
       
    }
    //end of start hidden object mode callback


    //separating the objects by text and shape

    static void SortObjectsByTextAndShape()
    {
        
        // For each XML entry marked ShapeRepresentation, every object whose name contains its
        // ENGGuiName as a substring is matched. Any exception, such as a shape list that is still
        // null, stops the sort silently, but the flags below are still set.
        try
        {
            for (int i = 0; i < objectPropretiesListFromXML.Count; i++)
            {
                if (objectPropretiesListFromXML[i].ShapeRepresentation)
                {
                    for (int j = 0; j < usedObjectListForGUIText.Count; j++)
                    {
                          
                                
                                // A new match goes to the shape list, loses its collider so it
                                // cannot be clicked in the text step, and is marked with the
                                // prefix.
                                if (usedObjectListForGUIText[j].ObjectName.Contains(objectPropretiesListFromXML[i].ENGGuiName) && !usedObjectListForGUIText[j].ObjectName.Contains("shape") && !shapeStepStarted )
                                {
                                   
                                    usedObjectListForShape.Add(usedObjectListForGUIText[j]);
                                    try
                                    {
                                        GameObject.Find(usedObjectListForGUIText[j].ObjectName).GetComponent<BoxCollider>().enabled = false;

                                    }
                                    catch
                                    { }
                                    // Because the name now contains "shape", the check below sees
                                    // it in the same pass, and its Contains test keeps it from
                                    // being added twice.
                                    usedObjectListForGUIText[j].ObjectName = ("_shape_" + usedObjectListForGUIText[j].ObjectName);



                                }
                                // Already-prefixed objects missing from the shape list, as after a
                                // new shape list was created for the same objects, are added
                                // without changing their names again.
                                if (usedObjectListForGUIText[j].ObjectName.Contains(objectPropretiesListFromXML[i].ENGGuiName) && usedObjectListForGUIText[j].ObjectName.Contains("shape") && usedObjectListForShape.Contains(usedObjectListForGUIText[j]) == false)
                                {
                                    usedObjectListForShape.Add(usedObjectListForGUIText[j]);
                                }
                    }
                    
                    

                }

            }
            
        }
        catch
        { }

        // These reset flags make Update rebuild the group list, recount and redraw on its next
        // frame.
        enableHiddenObjectMode = true;
        thisProccesStarted = false;
        usedObjectGUIDisplayListReady = false;
        usedObjectGuiDisplaySearchForActiveItems = false;


    }
    //end of sort

    //reseting all to starter values
    internal static void ResetGuiLogic()
    {

        // Returns the shared static state to its starting values for a new level: step flags,
        // timers of 5 (about 50 frames), first-page indices, panel and setup flags, and the
        // final-animation flags.
        shapeStepStarted = false;
        swichToShape = false;
        // A fresh list is needed before StartHiddenObjectMode, because sorting only adds to it.
        usedObjectListForShape = new List<ProjectHiddenObjectLevel_Template>();
        timerStartShapeMode = 5f;
        timerStageCompleted = 5f;



        objTextListIndex = 11;   // variable for stating and player movement in the gui list
        objShapeListIndex = 6;  // variable for stating and player movement in the gui list

        musicStarted = false;

        gUIPannelHolderNeededUp = true;
        thisProccesStarted = false;   // true when all the hidden objects are processed  (numbered)
        enableHiddenObjectMode = false; // when true populates the gui list  for hidden object level

        usedObjectGuiDisplaySearchForActiveItems = false;


        guiSetUpDone = false;

        lastObjectAnimation = false;
        zoomedIn = false;

        // Puts the text panel back in view before OpenWorldGameManager continues its transition.
        ResetHiddenObjByShapeModeGraphix();

        OpenWorldGameManager.ContinueTransition();



    }
}
