/*
 * Pans the main camera and a companion collider object across a room background by mouse drag,
 * arrow keys, or stepped hint and tutorial moves. Update first looks up the scene objects and room
 * edges once per initialisation. It then decides each frame whether a held mouse button counts as
 * a slide and which movement path runs. Every path builds a translation and offsets the four
 * border markers by it. It zeroes any axis that would take a marker past a room edge and applies
 * the rest to both the camera and the collider object.
 */
using UnityEngine;

public class MoveSlideCamera03 : MonoBehaviour
{
	//---------------
	public GUISkin tempSomethingSkin;
	private GameObject coliderMainCameraReference;
	private GameObject roomBackgroundReference;
	private GameObject backGroundBorderLeftReference;
	private GameObject backGroundBorderRightReference;
	private GameObject backGroundBorderUpReference;
	private GameObject backGroundBorderDownReference;
	
	private float  currentScreenWidth;
	private float  checkForSlideIntentionTimer;
	private float  mouseCoordXForSlide;
	private float  mouseCoordYForSlide;

	/// <summary>
	/// Public and static, so other code can read it; it is set by startCheckForSlideIntentionTimer
	/// and cleared on release.
	/// </summary>
	public static bool userSlideIntention;
	
	/// <summary>
	/// Shared by all instances: the first instance whose Update runs after resetInitStatus does the
	/// lookups and clears both flags for every instance.
	/// </summary>
	private static bool  thisInitialisedStarted;
	private static bool  thisInitialisedFinished;
	
	private bool  mouseChanged_RESET;
	private bool  mouseChanged_SLIDE;

	//-----------
	private Vector3 roomBorderLeft;
	private Vector3 roomBorderRight;
	private Vector3 roomBorderUp;
	private Vector3 roomBorderDown;
	
	//----------- HINT UNIT VARIABLES
	public bool hintWasClicked;
	public float xPoz;
	public float yPoz;
	
	private float steps;
	private int maxSteps;

	private int slideCursorCount;
	
	//---------------
	void Start ()
	{
		resetInitStatus();
		checkForSlideIntentionTimer = 0.0f;
		userSlideIntention = false;
		mouseChanged_RESET = false;
		mouseChanged_SLIDE = false;
		slideCursorCount = 0;
		
		//HINT UNIT VARIABLES
		maxSteps = 50;
		steps = maxSteps;
	} //end Start()
	
	//----------------
	public void resetInitStatus()
	{
	//---------
		thisInitialisedStarted = true;
		thisInitialisedFinished = false;
	} //end resetInitStatus()
	
	//---------------
	void Update ()
	{
		if (thisInitialisedStarted && !thisInitialisedFinished)
		{
			roomBackgroundReference = GameObject.Find("RoomBackground");
			coliderMainCameraReference = GameObject.Find("ColiderMainCamera");
			backGroundBorderLeftReference = GameObject.Find("BackGroundBorderLeft");
			backGroundBorderRightReference = GameObject.Find("BackGroundBorderRight");
			backGroundBorderUpReference = GameObject.Find("BackGroundBorderUp");
			backGroundBorderDownReference = GameObject.Find("BackGroundBorderDown");
			
			// Each edge is the background's centre plus or minus half its local scale; for
			// example, x = 2 with scale 20 gives a left edge of -8 and a right edge of 12.
			roomBorderLeft = new Vector3(roomBackgroundReference.transform.position.x - roomBackgroundReference.transform.localScale.x/2,0,0);
			roomBorderRight = new Vector3(roomBackgroundReference.transform.position.x + roomBackgroundReference.transform.localScale.x/2,0,0);
			roomBorderUp = new Vector3(0, roomBackgroundReference.transform.position.y + roomBackgroundReference.transform.localScale.y/2,0);
			roomBorderDown = new Vector3(0, roomBackgroundReference.transform.position.y - roomBackgroundReference.transform.localScale.y/2,0);
		
			// Resets the slide state and puts the collider object on the camera before any
			// movement happens.
			resetValidScrollConditions();
			
			thisInitialisedFinished = true;
			thisInitialisedStarted = false;
		} //end if
		
		if(thisInitialisedFinished)
		{
		//-----------
			checkForUserScroll();
			
		//---------------
			if(userSlideIntention && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
			{
				// Mouse sliding waits while any arrow key is held, so the drag and key paths never
				// both move the camera in one frame.
				beginSlideUpDown();
			} //end if
			
		//--------see if user used Up Down Left Right BUTTOM
			if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
			{
				// Keys are ignored while the player is in penitence, the dialogue accept box is
				// enabled, the dialogue manager is on, or the help panel is open.
				if (GameObject.Find("Main Camera").GetComponent<UserPenaltyScript>().playerIsInPenitence == false &&
				(GameObject.Find("DialogueAccept").GetComponent<BoxCollider>().enabled == false) &&
				(DialogueManager.thisEnabled == false) && (GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().helpPanelIsActive == false) )
				{
					BeginSlideUpDown_ByKEY();
				}
			} //end if
			//----------
		} //end iefThisInitialisFinished
		
		
		//--------PLUS1 - tutorial stuff--------------
		if( hintWasClicked )
		{
			// A tutorial move lasts maxSteps frames, with steps going from 49 down to 0. At 1/50
			// per frame over 50 frames, the camera shifts by -(xPoz, yPoz) in total if no axis is
			// blocked. The menu button's collider stays off until the move ends.
			steps -= 1;
			MoveCameraForTutorial();
			GameObject.Find("MenuButton").collider.enabled = false;
			
			if ( steps <= 0 )
			{
				GameObject.Find("MenuButton").collider.enabled = true;
				steps = maxSteps;
				hintWasClicked = false;
			} //end if
			
		} //end if
		
	} //end Update()
	
	//-----------------
	void BeginSlideUpDown_ByKEY()
	{
		Vector3 scrollTranslation_ByKEY;
		float transPerpendicular = 0;
		float transParalel = 0;
		
		// Later checks overwrite earlier ones, so Down wins over Up and Right wins over Left when
		// both are held.
		if (Input.GetKey(KeyCode.UpArrow))
		{
			transParalel = -0.5f;	
		} //end if
		if (Input.GetKey(KeyCode.DownArrow))
		{
			transParalel = 0.5f;		
		} //end if
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			transPerpendicular = 0.5f;
		} //end if
		if (Input.GetKey(KeyCode.RightArrow))
		{
			transPerpendicular = -0.5f;
		} //end if
			
		
        scrollTranslation_ByKEY = new Vector3(0, 0, 0);
      
        float movementSpeedMultiplier = 10.0f;
        // The values are subtracted, so Up gives +y and Left gives -x; Up held at 60 fps moves y
        // by 0.5 × 10 / 60 ≈ 0.083 per frame.
        scrollTranslation_ByKEY -= new Vector3(transPerpendicular * movementSpeedMultiplier * Time.deltaTime, transParalel * movementSpeedMultiplier * Time.deltaTime, 0);
      
        Vector3 left_ByKEY = backGroundBorderLeftReference.transform.position + scrollTranslation_ByKEY;
        Vector3 right_ByKEY = backGroundBorderRightReference.transform.position + scrollTranslation_ByKEY;
        Vector3 up_ByKEY = backGroundBorderUpReference.transform.position + scrollTranslation_ByKEY;
        Vector3 down_ByKEY = backGroundBorderDownReference.transform.position + scrollTranslation_ByKEY;
      
        // An axis that would carry either of its border markers outside the room is zeroed for
        // this frame rather than clamped, so the camera can stop slightly short of an edge.
        if (left_ByKEY.x < roomBorderLeft.x || right_ByKEY.x > roomBorderRight.x)
		{
         	scrollTranslation_ByKEY.x = 0.0f;
		} //end if
      
      
        if (up_ByKEY.y > roomBorderUp.y || down_ByKEY.y < roomBorderDown.y)
        {
	         scrollTranslation_ByKEY.y = 0.0f;
        } //end if

		GameObject.Find("Main Camera").transform.position += scrollTranslation_ByKEY;
		coliderMainCameraReference.transform.position += scrollTranslation_ByKEY;
	} //end BeginSlideUpDown_BYKEY()

	//-----------------
	private void beginSlideUpDown()
	{
		Vector3 scrollTranslation;
		scrollTranslation = new Vector3(0, 0, 0);
		float movementSpeedMultiplier = 10.0f;
		// Movement runs against the mouse axes: a Mouse X of 0.5 in a 1/60 s frame moves the
		// camera by -0.5 × 10 / 60 ≈ -0.083 in x.
		scrollTranslation -= new Vector3(Input.GetAxis("Mouse X") * movementSpeedMultiplier * Time.deltaTime, Input.GetAxis("Mouse Y") * movementSpeedMultiplier * Time.deltaTime, 0);
		
		Vector3 left = backGroundBorderLeftReference.transform.position + scrollTranslation;
		Vector3 right = backGroundBorderRightReference.transform.position + scrollTranslation;
		Vector3 up = backGroundBorderUpReference.transform.position + scrollTranslation;
		Vector3 down = backGroundBorderDownReference.transform.position + scrollTranslation;
		
		if (left.x < roomBorderLeft.x || right.x > roomBorderRight.x)
		{
			scrollTranslation.x = 0.0f;
		} //end if
		
		
		if (up.y > roomBorderUp.y || down.y < roomBorderDown.y)
		{
			scrollTranslation.y = 0.0f;
		} //end if
		
		// The camera and the collider object get the same offset, keeping them together after
		// resetValidScrollConditions aligned them.
		GameObject.Find("Main Camera").transform.position += scrollTranslation;
		coliderMainCameraReference.transform.position += scrollTranslation;
	} //end beginSlideUpDown()
	
	//-------------
	public void MoveCameraForHint()
	{
		Vector3 scrollTranslation;
		scrollTranslation = new Vector3(0, 0, 0);
		float movementSpeedMultiplier = 28.0f;
		// Scaled by frame time and a factor of 28, so one call with xPoz = 10 at 60 fps moves x by
		// -(10 / 50) × 28 / 60 ≈ -0.093. Unlike the tutorial move, the total depends on how often
		// this is called.
		scrollTranslation -= new Vector3((xPoz/maxSteps) * movementSpeedMultiplier * Time.deltaTime, (yPoz/maxSteps) * movementSpeedMultiplier * Time.deltaTime, 0);
		Debug.Log("translation -> " + scrollTranslation.x);
		
		Vector3 left = backGroundBorderLeftReference.transform.position + scrollTranslation;
		Vector3 right = backGroundBorderRightReference.transform.position + scrollTranslation;
		Vector3 up = backGroundBorderUpReference.transform.position + scrollTranslation;
		Vector3 down = backGroundBorderDownReference.transform.position + scrollTranslation;
		
		if (left.x < roomBorderLeft.x || right.x > roomBorderRight.x)
		{
			scrollTranslation.x = 0.0f;
		} //end if
		
		
		if (up.y > roomBorderUp.y || down.y < roomBorderDown.y)
		{
			scrollTranslation.y = 0.0f;
		} //end if
		
		GameObject.Find("Main Camera").transform.position += scrollTranslation;
		coliderMainCameraReference.transform.position += scrollTranslation;
	} //end MoveCameraForHint()
	
	//-------------
	public void MoveCameraForTutorial()
	{
		Vector3 scrollTranslation;
		scrollTranslation = new Vector3(0, 0, 0);
		// No frame time here, so each call moves a fixed 1/maxSteps of (xPoz, yPoz) whatever the
		// frame rate.
		scrollTranslation = new Vector3 (-(xPoz/maxSteps),-(yPoz/maxSteps), 0);
		
		Vector3 left = backGroundBorderLeftReference.transform.position + scrollTranslation;
		Vector3 right = backGroundBorderRightReference.transform.position + scrollTranslation;
		Vector3 up = backGroundBorderUpReference.transform.position + scrollTranslation;
		Vector3 down = backGroundBorderDownReference.transform.position + scrollTranslation;
		
		if (left.x < roomBorderLeft.x || right.x > roomBorderRight.x)
		{
			scrollTranslation.x = 0.0f;
		} //end if
		
		
		if (up.y > roomBorderUp.y || down.y < roomBorderDown.y)
		{
			scrollTranslation.y = 0.0f;
		} //end if
		
		GameObject.Find("Main Camera").transform.position += scrollTranslation;
		coliderMainCameraReference.transform.position += scrollTranslation;
	} //end MoveCameraForTutorial()
	
	//----------------
	private void checkForUserScroll()
	{
	//----------
		if (Input.GetButton("Fire1") && HorizontalGUIObjectTextList.lastObjectAnimation == false)
		{
			// -1000 means no anchor yet, so the first held frame records the pointer position as
			// the anchor.
			if (mouseCoordXForSlide == -1000 && mouseCoordYForSlide == -1000)
			{
				mouseCoordXForSlide = Input.mousePosition.x;
				mouseCoordYForSlide = Input.mousePosition.y;
			}
			
			if ( GameObject.Find("Main Camera").GetComponent<UserPenaltyScript>().playerIsInPenitence == false)
			{
				// Each held frame with the pointer exactly on the anchor lowers the countdown by
				// 1. From 3 it drops below 0 after four such frames, which need not be
				// consecutive, since moving off the anchor does not restore the countdown.
				if (mouseCoordXForSlide == Input.mousePosition.x)
				{
					if(mouseCoordYForSlide == Input.mousePosition.y)
					{
						checkForSlideIntentionTimer -= 1;
					}
				}

				if (startCheckForSlideIntentionTimer())
				{
					if (!mouseChanged_SLIDE)
					{
						SetMouseCursor_SLIDE();
					} //end if
				} //end if
			} //end Penalty
		} //end if
		
		// Release restores the arrow cursor if the slide cursor was set, and clears the anchor,
		// countdown and intention, so each press must pass the stillness test again.
		if (Input.GetMouseButtonUp(0))
		{
			if (mouseChanged_SLIDE)
			{
				SetMouseCursor_RESET();
			} //end if
			resetValidScrollConditions();
		} //end if
	} //end checkForUserScroll()
	
	//----------------
	private void resetValidScrollConditions()
	{
	//-----------
		checkForSlideIntentionTimer = 3;
		userSlideIntention = false;
		mouseCoordXForSlide = -1000;
		mouseCoordYForSlide = -1000;
		// Realigns the collider object with the camera on every release.
		coliderMainCameraReference.transform.position = GameObject.Find("Main Camera").transform.position;
		mouseChanged_SLIDE = false;
		
	} //end resetValidScrollConditions()
	
	//----------------
	private void SetMouseCursor_SLIDE()
	{
	//--------------
		HardwareCursorManager.SetCursorScrollMap();
		// Keeps SetMouseCursor_SLIDE from being called again during the same press.
		mouseChanged_SLIDE = true;
		slideCursorCount=slideCursorCount+1;
		
	} //end SetMouseCursor_SLIDE()
	
	//----------------
	private void SetMouseCursor_RESET()
	{
	//--------------
		HardwareCursorManager.SetCursorArrow();
		mouseChanged_RESET = true;
		
	} //end SetMouseCursor_RESET()
	
	//----------------
	private bool startCheckForSlideIntentionTimer()
	{
	//-----------
		RaycastHit hit;
		Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
		
		// Blockers are checked only when the ray hits some collider. Any of the five named objects
		// with an enabled box collider refuses the slide, and one missing from the scene throws
		// inside its try and is passed over.
		if (Physics.Raycast(ray, out hit))
		{
			try
			{
				if ( GameObject.Find("ClickBlocker").GetComponent<BoxCollider>().enabled == true)
				{
					userSlideIntention = false;
					return false;
				} //end if
			} catch {}
			
			try
			{
				if ( GameObject.Find("AllAssetsBlocker").GetComponent<BoxCollider>().enabled == true)
				{
					userSlideIntention = false;
					return false;
				} //end if
			} catch {}
			
			try
			{
				if ( GameObject.Find("Main_Menu_Transparent_Background").GetComponent<BoxCollider>().enabled == true)
				{
					userSlideIntention = false;
					return false;
				} //end if
			} catch {}

			try
			{
				if ( GameObject.Find("OptionsPanelBlocker").GetComponent<BoxCollider>().enabled == true)
				{
					userSlideIntention = false;
					return false;
				} //end if
			} catch {}
			
			try
			{
				if ( GameObject.Find("TransparentBgScroll").GetComponent<BoxCollider>().enabled == true)
				{
					userSlideIntention = false;
					return false;
				} //end if
			} catch {}
		} //end if
		
		
		// Otherwise the answer depends only on the stillness countdown having fallen below 0.
		if (checkForSlideIntentionTimer < 0 )
		{
			userSlideIntention = true;
			return true;
		}
		else
		{
			userSlideIntention = false;
			return false;
		}
	} //end startCheckForSlideIntentionTimer()
	
	//-------------
	void OnGUI()
	{
		GUISizer.BeginGUI();
		GUI.skin = tempSomethingSkin;
		if (thisInitialisedFinished == true)
		{
		} //end if
		GUISizer.EndGUI();
	} //end OnGUI()
}
