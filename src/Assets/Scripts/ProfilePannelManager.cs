/*
 * Runs a profile menu built from named scene objects. It copies a list of user names into four
 * text slots and lets the player pick, create and delete profiles. It fades the menu and three
 * submenus (delete confirmation, name input, duplicate-name notice) in and out by writing alpha
 * into material colors. CustomConstructor must run first, because Update and OnGUI do nothing
 * until it sets thisInitialised. Each frame, Update advances two frame counters, steps whichever
 * fades are flagged, raycasts under the mouse for hover textures and clicks, then runs slot
 * selection and both submenus. Every change to the list is written out through
 * InstantiateXML_Logic together with the 1-based active slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

/// <summary>
/// Every scene object is looked up by name with GameObject.Find each time it is used, so renaming a
/// scene object breaks the lookup at run time rather than at load. The state in the fields is
/// shared between Update, OnGUI and the fade helpers.
/// </summary>
public class ProfilePannelManager: MonoBehaviour 
{
	//positional variables
	public float coordX;
	public float coordY;
	public float coordW;
	public float coordH;
	//texture used in the panel
	public static bool profilePannelOnStage;
	public Texture2D profilePannelTexture;
	//gui style for the students input
	private GUIStyle inputTextStyle;
	/// <summary>
	/// Holds the text typed into the name field. OnGUI caps it at 10 characters and strips anything
	/// but ASCII letters and digits. OnImputSubmenu appends it to the list and then resets it to
	/// empty, and the No button also empties it.
	/// </summary>
	private string newProfileNameString;
	/// <summary>
	/// SetProfileManagerValues overwrites these four strings with fixed English texts before
	/// ReferenceProjectManagerObjects copies them into the TextMesh labels, so values set in the
	/// inspector are replaced.
	/// </summary>
	public string	newProfileButtonText;
	public string	deleteProfileButtonText;
	public string	deleteNotificationText;
	public string 	profileAlreadyExistsNotificationText;
	
	/// <summary>
	/// True only on a frame where Return or keypad Enter went down. OnImputSubmenu treats it like a
	/// click on the confirm button, but only while the mouse is over Imput_Yes, because that check
	/// sits inside the hover branch.
	/// </summary>
	private bool enterWasPressed;
	/// <summary>
	/// The four alpha colors each drive one group of objects in OnApplyAlpha: this one the main
	/// menu, then the delete confirmation, the name input and the duplicate-name notice. They are
	/// struct copies, so changing one has no visible effect until OnApplyAlpha writes it back to
	/// the materials.
	/// </summary>
	public Color alphaModifier;
	private Color submenuAlphaModifier;
	private Color inputTextfieldAlphaModifier;
	private Color notificationAlphaModifier;
	
	//used to track player active profile
	private int currentPlayerProfile;
	//deafults to 4
	private int maxProfilesNumber;
	//keeps record of the list of users located in the database
	private List<string> PlayersProfilesArray;
	
	//references if the profile name already exists in the list
	private bool nameAlreadyInList;
	/// <summary>
	/// OnGUI only records a clicked slot into selectedProfile while this is false;
	/// refreshProfilesList and the delete Yes path reset it to false.
	/// </summary>
	private bool fieldWasCleared;
	/// <summary>
	/// True while the delete confirmation is open. Update skips OnImputSubmenu while it is set, so
	/// the input submenu does not react at the same time.
	/// </summary>
	private bool deleteMenuVisible;
	private bool profileCanBeDeleted;
	private string selectedProfile;
	/// <summary>
	/// When set, Update runs OnImputSubmenu every frame and OnGUI draws the name field. It starts
	/// true if any database entry reads "N/A"; SetProfileManagerValues leaves it untouched.
	/// </summary>
	private bool createNewProfile;
	/// <summary>
	/// Frame counters for the fades. A fade step happens only when the counter exceeds 2 and then
	/// resets it, so each step of 0.3 alpha comes every third frame.
	/// </summary>
	private int timer;
	private int submenuTimer;
	/// <summary>
	/// 1-based slot number of the highlighted profile (1 to 4). It is passed to the database update
	/// and is used to build names such as "Camp_2_Holder".
	/// </summary>
	private int activeProfile;
	/// <summary>
	/// Starts the main menu fade in. OnFadeIn clears it once alpha passes 1.0, and OnImputSubmenu
	/// also sets it when a name is accepted while the menu is nearly invisible.
	/// </summary>
	public bool fadeIn;
	/// <summary>
	/// The main fade out only advances while submenuIsActive is false, so it waits for any open
	/// submenu to finish closing.
	/// </summary>
	private bool fadeOut;
	private bool submenuFadeIn;
	private bool submenuFadeOut;
	private bool inputFadeIn;
	private bool inputFadeOut;
	private bool notificationFadeIn;
	public bool notificationFadeOut;
	/// <summary>
	/// Escape closes the menu only while this is true; closing by Escape or by the close button
	/// clears it.
	/// </summary>
	public bool showButtons;
	/// <summary>
	/// While true, refreshProfilesTextures paints the "on" texture over the active slot. It starts
	/// true and is cleared when deleting leaves slot 1 current.
	/// </summary>
	private bool profileWasClicked;
	/// <summary>
	/// Set by OnFadeInSubmenu and cleared by the submenu, input and notification fade outs. It
	/// blocks the main fade out while set.
	/// </summary>
	private bool submenuIsActive;
	/// <summary>
	/// Only ever set to true, by Update once the list holds a name. While false, OnGUI shows the
	/// first-run name field and the input No button refuses to close.
	/// </summary>
	private bool anyProfileCreated;
	private bool inputSubmenuIsVisible;
	private bool fadeOnlyOnce;
	/// <summary>
	/// Tracks whether the menu background collider is enabled, so the fade helpers switch it only
	/// once per fade rather than every frame.
	/// </summary>
	private bool activateCollider;
	/// <summary>
	/// Arms the one-time options notice in Update. It is cleared after the notice is shown and
	/// re-armed by any click on the close button.
	/// </summary>
	public bool showOptionsNotification;
	public GUIStyle textfieldStyle;
	/// <summary>
	/// Gate for Update and OnGUI. CustomConstructor sets it, and OnFadeOut clears it when the menu
	/// finishes hiding, so the menu must be constructed again to reopen.
	/// </summary>
	public bool thisInitialised;
	
	private BalancingDificultyTemplate tempObj = new BalancingDificultyTemplate();
	

	
	/// <summary>
	/// Call order matters. The list must exist before the rest reads it. SetProfileManagerValues
	/// sets maxProfilesNumber to 4 before ReferenceProjectManagerObjects loops over slots 1 to 4,
	/// and it also overwrites the label texts that are then copied into the scene. Returns true on
	/// completion.
	/// </summary>
	public bool CustomConstructor ( List<ProjectUserDetails_Template> arg0_ProfileList , int arg1_currentActiveProfileIndex)
	{
		thisInitialised = false;
		//adds the list of profile that exists in database to the one shown in the profile menu.
		AddProjectProfileListToProfilePannel(arg0_ProfileList);
		
		// Converts the caller's 0-based index to the 1-based slot numbering; for example, index 0
		// becomes slot 1.
		arg1_currentActiveProfileIndex += 1;
		
		//assigns default values
		SetProfileManagerValues(arg1_currentActiveProfileIndex);
		//populate Gui names with project variables
		ReferenceProjectManagerObjects();
		
		thisInitialised = true;
		return thisInitialised;
	}
	
	// adds the list of profile that exists in database to the one shown in the profile menu.
	private void AddProjectProfileListToProfilePannel (List<ProjectUserDetails_Template> arg0_ProfileList)
	{
		//initialise list to hold users
		PlayersProfilesArray = new List<string> ();
		
		// Entries named "N/A" are left out and request the input submenu. For example, names
		// ["Red","N/A","Blue"] give PlayersProfilesArray ["Red","Blue"] and set createNewProfile.
		// Duplicates are kept as given.
		for (int i = 0; i < arg0_ProfileList.Count; i++) {
			
			if (arg0_ProfileList[i].UserName != "N/A") {
				PlayersProfilesArray.Add(arg0_ProfileList[i].UserName);
			} else {
				createNewProfile = true;
			}	
		}
		//update gui pannel
		refreshProfilesList();
		
	}
	
	//populate Gui names with project variables
	private void ReferenceProjectManagerObjects ()
	{
		// Relies on SetProfileManagerValues having already replaced these strings.
		GameObject.Find("Text_Delete_Profile_Button").GetComponent<TextMesh>().text = deleteProfileButtonText;
		GameObject.Find("Text_New_Profile_Button").GetComponent<TextMesh>().text = newProfileButtonText;
		GameObject.Find("Delete_Notification_Text_Message").GetComponent<TextMesh>().text = deleteNotificationText;
		GameObject.Find("Profile_Already_Exists_Text_Message").GetComponent<TextMesh>().text = profileAlreadyExistsNotificationText;
		
		//by default we set the selected profile to the first visible one
		selectedProfile = GameObject.Find("Camp_1_Text").GetComponent<TextMesh>().text;
		
		
		// Each alpha color takes the current RGB of a representative material but starts hidden at
		// alpha 0, except the input field, which starts at 1. OnApplyAlpha then pushes all four,
		// and the loop below hides every slot holder and label.
		alphaModifier = GameObject.Find("ProfilesMenuHolder").renderer.material.color;
		alphaModifier.a = 0.0f;
		
		submenuAlphaModifier = GameObject.Find("Delete_Menu_Notification").renderer.material.color;
		submenuAlphaModifier.a = 0.0f;
		
		inputTextfieldAlphaModifier = GameObject.Find("Input_Text_Holder").renderer.material.color;
		inputTextfieldAlphaModifier.a = 1.0f;
		
		notificationAlphaModifier = GameObject.Find("Profile_Already_Exists_Holder").renderer.material.color;
		notificationAlphaModifier.a = 0.0f;
		
		OnApplyAlpha();
		
		// Slots are numbered 1 to maxProfilesNumber inclusive, matching scene names Camp_1 to
		// Camp_4.
		for (int i = 1; i < maxProfilesNumber + 1; i++) 
		{
			GameObject.Find("Camp_" + i + "_Holder").renderer.material.color = alphaModifier;
			GameObject.Find("Camp_" + i + "_Text").renderer.material.color = alphaModifier;
		}
	}
	
	//assigns default vaclues to the manager.
	private void SetProfileManagerValues (int arg1_currentActiveProfileIndex)
	{
		newProfileButtonText = "New Profile";
		deleteProfileButtonText = "Delete Profile";
		deleteNotificationText = "Are you sure you want to delete \n the existing profile?";
		profileAlreadyExistsNotificationText = "That profile already exists!";
		
		profilePannelOnStage = false;
		enterWasPressed = false;
		
		// Next slot a new name would take when it is 1-based; OnImputSubmenu recomputes it from
		// the list size.
		currentPlayerProfile = 1;
		maxProfilesNumber = 4;
		nameAlreadyInList = false;
		fieldWasCleared = false;
		deleteMenuVisible = false;
		profileCanBeDeleted = false;
		// Starts true so the active slot is highlighted from the first frame.
		profileWasClicked = true;
		fadeOnlyOnce = false;
		activateCollider = false;
		
		timer = 0;
		submenuTimer = 0;
		// Already shifted to 1-based by CustomConstructor.
		activeProfile = arg1_currentActiveProfileIndex;
		
		newProfileNameString = string.Empty;
	}
	
	// Update is called once per frame
	private void Update () 
	{
		//show once notification to player if the balance.xml is not existing
		//or if its not set it up
		if( showOptionsNotification == true && 
		    OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == -1 &&
		    PlayersProfilesArray.Count > 0 &&
		    OpenWorldGameManager.profileOptionWarning.Contains(OpenWorldGameManager.projectUserDetail_CurrentUser.UserName) == false)
		{
			//does notification
			OpenWorldGameManager.profileOptionWarning.Add(OpenWorldGameManager.projectUserDetail_CurrentUser.UserName);
			// The user name is recorded before the notice is shown, so it appears once per user
			// name for this run. It needs a difficulty of -1 and at least one profile, and it also
			// runs before the menu is initialised.
			GameObject.Find("Main Camera").GetComponent<ExitGameNotificationScript>()
				.OptionsPanelNotification("Welcome to the universe of  “Vampire Secrets”! \n"
				+ "                                   \n"
				+" Please make sure to check out the options panel and \n"
				+" choose the optimal settings for a smooth gameplay.\n"
				+" Do you want to do this now?");
			
			showOptionsNotification = false;
		}
		
		// Everything below runs only between CustomConstructor and the end of the main fade out.
		if(thisInitialised == true)
		{
			if(PlayersProfilesArray.Count > 0)
			{
				// Latches on once a profile exists and is never cleared here, even if every
				// profile is deleted later.
				anyProfileCreated = true;
			}
			
			
			// Both counters count frames; the fade helpers reset them when they take a step.
			timer += 1;
			submenuTimer += 1;

			// Fades step before clicks are read, so a flag set by a click this frame starts moving
			// on a later frame.
			OnFade();
			
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			//profiles menu colliders and fade
			if(Physics.Raycast(ray, out hit))
			{
				// Any click on the close button re-arms the options notice, even when the alpha
				// check further down ignores the click.
				if (Input.GetMouseButtonDown(0) && hit.transform.gameObject.name.Contains("CloseMenu_Profile_Button")) 
				{
					showOptionsNotification = true;
				}
				
				//Code for "Profile_Already_Exists_Yes"
				if (hit.transform.gameObject.name.Contains("Profile_Already_Exists_Yes")) 
				{
					
					// Hover texture while the mouse is over the button, a pressed texture on
					// click, and the off texture on every other frame. Dismissing the duplicate
					// notice does not check any alpha.
					GameObject.Find("Profile_Already_Exists_Yes").renderer.material.mainTexture = Resources.Load("__0006_Profile-text-imput-Apply-Hover") as Texture2D;
					if (Input.GetMouseButtonDown(0)) {
						notificationFadeOut = true;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
						
						GameObject.Find("Profile_Already_Exists_Yes").renderer.material.mainTexture = Resources.Load("__0007_Profile-text-imput-Apply-On") as Texture2D;
					}
				} else {
					GameObject.Find("Profile_Already_Exists_Yes").renderer.material.mainTexture = Resources.Load("__0005_Profile-text-imput-Apply-Off") as Texture2D;
				}
				
				//Code for "New_Profile_Button"
				if (hit.transform.gameObject.name.Contains("New_Profile_Button")) 
				{
					
					GameObject.Find("New_Profile_Button").renderer.material.mainTexture = Resources.Load("__0010_New-Profile-Hover") as Texture2D;
					if (Input.GetMouseButtonDown(0)) {
						
						// At most maxProfilesNumber (4) names. At the limit a notice is shown
						// through ResolutionNotificationScript instead, and its text states that
						// number.
						if (PlayersProfilesArray.Count < maxProfilesNumber) 
						{
							// Clicks are ignored until the main menu has fully faded in. The
							// blocker collider is enabled here and disabled again when the input
							// submenu fades out.
							if (alphaModifier.a > 0.99f) 
							{
								GameObject.Find("Profile_Menu_Buttons_Blocker").collider.enabled = true;
								
								hit.transform.gameObject.renderer.material.mainTexture = Resources.Load("__0009_New-Profile-On") as Texture2D;
								
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
								
								createNewProfile = true;
		
								// Opens the input submenu on this same frame and restarts its fade
								// from zero.
								OnImputSubmenu();
								inputTextfieldAlphaModifier.a = 0.0f;
								inputFadeIn = true;
							}
						} else {
							
							GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().enabled = true;
							GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().fadeOut = false;
							GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().fadeIn = true;
							GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().ShowPanel("You already have 4 profiles. \n In order to create a new profile \n delete an existing one.");
						}
					}
					
				} else {
					GameObject.Find("New_Profile_Button").renderer.material.mainTexture = Resources.Load("__0011_New-Profile-Off") as Texture2D;
				}

				//Code for "Delete_Profile_Button"
				if (hit.transform.gameObject.name.Contains("Delete_Profile_Button")) 
				{
					
					GameObject.Find("Delete_Profile_Button").renderer.material.mainTexture = Resources.Load("__0010_New-Profile-Hover") as Texture2D;
					if (Input.GetMouseButtonDown(0)) 
					{
						// Same fully-visible rule as for a new profile. Delete_Yes gets its
						// collider back here, because a confirmed delete disables it.
						if (alphaModifier.a > 0.99f) 
						{
							GameObject.Find("Profile_Menu_Buttons_Blocker").collider.enabled = true;
							
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
							
							GameObject.Find("Delete_Profile_Button").renderer.material.mainTexture = Resources.Load("__0009_New-Profile-On") as Texture2D;
							GameObject.Find("Delete_Yes").collider.enabled = true;
							deleteMenuVisible = true;
							submenuFadeIn = true;
							
							OnApplyAlpha();
							
							// OnFadeInSubmenu raises this input alpha together with the
							// confirmation alpha, so both start from zero.
							inputTextfieldAlphaModifier.a = 0.0f;
						} 
					}
					else
					{
						// Hovering without clicking still reapplies all four alpha groups every
						// frame.
						OnApplyAlpha();
					}
				} else {
					
					GameObject.Find("Delete_Profile_Button").renderer.material.mainTexture = Resources.Load("__0011_New-Profile-Off") as Texture2D;
				}

				//Code for "CloseMenu_Profile_Button"
				if (hit.transform.gameObject.name.Contains("CloseMenu_Profile_Button")) 
				{
					
					GameObject.Find("CloseMenu_Profile_Button").renderer.material.mainTexture = Resources.Load("__0006_Profile-text-imput-Apply-Hover") as Texture2D;
					if (Input.GetMouseButtonDown(0))
					{
						// Closing uses a looser threshold (0.9) than the other buttons (0.99).
						if (alphaModifier.a > 0.9f) {
							
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
							
							// Hands the current user's location and finished state to the extras
							// panel before this menu starts hiding.
							GameObject.Find("MainMenuCameraUtil").GetComponent<ExtrasPannelManager>()
								.ExtrasCustomConstructor(OpenWorldGameManager.projectUserDetail_CurrentUser.CurrentLocation, OpenWorldGameManager.projectUserDetail_CurrentUser.GameFinished);

							hit.transform.gameObject.renderer.material.mainTexture = Resources.Load("__0007_Profile-text-imput-Apply-On") as Texture2D;
						
							showButtons = false;
							fadeOut = true;
							
							// Saves the list and active slot before the fade out has finished.
							InstantiateXML_Logic.ProjectUserDetails_Loader_UpdateDatabase(PlayersProfilesArray, activeProfile);
						} 
					}
				} else {
				GameObject.Find("CloseMenu_Profile_Button").renderer.material.mainTexture = Resources.Load("__0005_Profile-text-imput-Apply-Off") as Texture2D;
				}
			}
			
			//CODE FOR TYPING INTO THE IMPUT FIELD
			if (Input.GetKeyDown("return") || Input.GetKeyDown("enter")) 
			{
				// Recomputed every frame, so only the frame of the key press counts.
				enterWasPressed = true;
			}
			else
			{
				enterWasPressed = false;
			}
			
			//colors the list of existing profiles
			refreshProfilesTextures();
			
			// Runs every frame whether or not the delete confirmation is shown; it only reacts
			// when the ray hits Delete_Yes or Delete_No.
			OnDeleteSubmenu();
			
			// The input submenu handles clicks only while the delete confirmation is closed.
			if (createNewProfile && deleteMenuVisible == false) {
				OnImputSubmenu();
			}
			
			// Runs after refreshProfilesTextures, so the active slot keeps its "on" texture even
			// if hover logic set another one earlier in the frame.
			GameObject.Find("Camp_" + activeProfile + "_Holder").renderer.material.mainTexture = Resources.Load("__0009_New-Profile-On") as Texture2D;
			
		}//end of if(thisInitialised == true)
	}//end of Update
	
	
	//inits all the fade-in and fade-out animations
	private void OnFade () 
	{
		//fades in the element
		if(fadeIn == true)
		{
			// The flags are independent, and several fades can run in one frame. The submenu,
			// input and notification helpers share submenuTimer, so the first of them to take a
			// step resets it to 0 and the later ones in the same frame wait.
			OnFadeIn();
		}
		
		//fades out the element
		if(fadeOut == true && submenuIsActive == false)
		{
			// The main menu cannot fade out while a submenu is still open.
			OnFadeOut();
		}
		
		//submenu fade in
		if(submenuFadeIn == true)
		{
			OnFadeInSubmenu();
		}
		
		//submenu fade out
		if(submenuFadeOut == true)
		{
			OnFadeOutSubmenu();
		}
		
		//input fade out
		if(inputFadeOut == true)
		{
			OnFadeOutInput();
		}
		//input fade in
		if(inputFadeIn == true)
		{
			OnFadeInInput();
		}
		
		//notification fade out
		if(notificationFadeOut == true)
		{
			OnFadeOutNotification();
		}
		
		//notification fade in
		if(notificationFadeIn == true)
		{
			OnFadeInNotification();
		}
	}
	
	//fade out animation for the profiles menu
	private void OnFadeOut ()
	{
		//deactivates collider 
		if(activateCollider == true)
		{
			// Turns off the background collider once at the start of the fade.
			GameObject.Find("Profile_Menu_Transparent_Background").collider.enabled = false;
			activateCollider = false;
		}
		
		if(timer > 2)
		{
			// From a full alpha of about 1.2, steps of 0.3 reach about 0 after four steps, and
			// alpha drops below zero by the fifth step at the latest, which ends the fade.
			alphaModifier.a -= 0.3f;
			
			timer = 0;
			
			OnApplyAlpha();
			
			//text fields
	
			for (int i = 1; i < PlayersProfilesArray.Count + 1; i++) 
			{
				GameObject.Find("Camp_" + i + "_Text").renderer.material.color = alphaModifier;
			}
			
			for (int i = 1; i < maxProfilesNumber + 1; i++) 
			{
				GameObject.Find("Camp_" + i + "_Holder").renderer.material.color = alphaModifier;
			}
			
			// Finished: the menu is moved back to z 20, the button that opens it gets its collider
			// back, and thisInitialised is cleared, which stops Update and OnGUI.
			if(alphaModifier.a < 0.0f)
			{
				GameObject.Find("ProfilesMM").transform.position = new Vector3(0.0f, 0.0f, 20.0f);
				
				GameObject.Find("Button_ProfileMenu").collider.enabled = true;
				
				fadeOut = false;
				fadeIn = false;
				
				thisInitialised = false;
			}
		}	
	}//end of OnFadeOut
	
	//fade in animation for the profiles menu
	private void OnFadeIn ()
	{
		// Placed at z 0 on every call until the fade ends.
		GameObject.Find("ProfilesMM").transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		
		//activates collider 
		if(activateCollider == false)
		{
			GameObject.Find("Profile_Menu_Transparent_Background").collider.enabled = true;
			activateCollider = true;
		}
			
		if(timer > 2)
		{
			alphaModifier.a += 0.3f;
			
			timer = 0;
			
			OnApplyAlpha();
			
			//text fields	
			for (int i = 1; i < PlayersProfilesArray.Count + 1; i++) 
			{
				GameObject.Find("Camp_" + i + "_Text").renderer.material.color = alphaModifier;
			}
			
			//sprites
			for (int i = 1; i < maxProfilesNumber + 1; i++) 
			{
				GameObject.Find("Camp_" + i + "_Holder").renderer.material.color = alphaModifier;
			}
				
			// Starting from 0, alpha goes 0.3, 0.6, 0.9, 1.2, so the fade stops after four steps
			// (about 12 frames).
			if(alphaModifier.a > 1.0f)
			{
				fadeIn = false;
			}
		}
	}//end of OnFadeIn
	
	/// <summary>
	/// Lowers the delete confirmation alpha by 0.3 every third frame. Below 0.1 it disables the
	/// background collider and the blocker, moves Delete_Menu to z 20 and clears submenuIsActive.
	/// </summary>
	private void OnFadeOutSubmenu ()
	{
		if(submenuTimer > 2)
		{
			submenuAlphaModifier.a -= 0.3f;
			
			OnApplyAlpha();
			
			submenuTimer = 0;
			if(submenuAlphaModifier.a < 0.1f)
			{
				submenuFadeOut = false;
				
				GameObject.Find("Delete_Transparent_Background").collider.enabled = false;
				GameObject.Find("Delete_Menu").transform.position = new Vector3(-1.2f, -0.9f, 20.0f);
				
				GameObject.Find("Profile_Menu_Buttons_Blocker").collider.enabled = false;
				
				submenuIsActive = false;
			}
			
			// Also stops when the input field alpha is below 0.1, but this branch leaves
			// Delete_Menu in place and its collider as it is.
			if(inputTextfieldAlphaModifier.a < 0.1f)
			{
				submenuFadeOut = false;	
				submenuIsActive = false;
			}
		}	
	}
	
	/// <summary>
	/// Places the confirmation at z -0.5 and enables its background on every call. It raises the
	/// input alpha alongside its own, and the fade ends once the confirmation alpha passes 1.0.
	/// </summary>
	private void OnFadeInSubmenu ()
	{
		
		submenuIsActive = true;
		GameObject.Find("Delete_Menu").transform.position = new Vector3(0.0f, 0.0f, -0.5f);
		GameObject.Find("Delete_Transparent_Background").collider.enabled = true;
		
		if(submenuTimer > 2)
		{
			submenuAlphaModifier.a += 0.3f;
			inputTextfieldAlphaModifier.a += 0.3f;

			OnApplyAlpha();
			
			submenuTimer = 0;
			
			if(submenuAlphaModifier.a > 1.0f)
			{
				submenuFadeIn = false;
			}
		}
	}
	
	/// <summary>
	/// Lowers the input alpha by 0.3 every third frame. Below 0.1 it disables the colliders, moves
	/// Input_Text_Menu to z 20 and clears inputFadeOut.
	/// </summary>
	private void OnFadeOutInput ()
	{
		
		if(submenuTimer > 2)
		{
			inputTextfieldAlphaModifier.a -= 0.3f;
			
			OnApplyAlpha();
			
			submenuTimer = 0;
			if(inputTextfieldAlphaModifier.a < 0.1f)
			{
				GameObject.Find("Profile_Menu_Buttons_Blocker").collider.enabled = false;
				GameObject.Find("Input_Menu_Transparent_Background").collider.enabled = false;
				GameObject.Find("Input_Text_Menu").transform.position = new Vector3(-1.2f, -0.9f, 20.0f);
				
				GameObject.Find("Profile_Menu_Buttons_Blocker").collider.enabled = false;
				
				submenuIsActive = false;
				
				inputFadeOut = false;
			}
		}		
	}
	
	/// <summary>
	/// Moves the input menu to z -20 and enables its background on every call until the alpha
	/// passes 1.0.
	/// </summary>
	private void OnFadeInInput ()
	{
		
		GameObject.Find("Input_Menu_Transparent_Background").collider.enabled = true;
		GameObject.Find("Input_Text_Menu").transform.position = new Vector3(-1.2f, -0.9f, -20.0f);
		
		if(submenuTimer > 2)
		{
			inputTextfieldAlphaModifier.a += 0.3f;

			OnApplyAlpha();
			
			submenuTimer = 0;
			
			if(inputTextfieldAlphaModifier.a > 1.0f)
			{
				inputFadeIn = false;
			}
		}
	}
	
	/// <summary>
	/// Closes at alpha below 0.2, a higher threshold than the other submenus, moving the notice to
	/// z 21.
	/// </summary>
	private void OnFadeOutNotification ()
	{
		if(submenuTimer > 2)
		{
			notificationAlphaModifier.a -= 0.3f;
			
			OnApplyAlpha();
			
			submenuTimer = 0;
			if(notificationAlphaModifier.a < 0.2f)
			{
				GameObject.Find("Profile_Already_Exists_Transparent_Background").collider.enabled = false;
				GameObject.Find("Profile_Already_Exists_Notification").transform.position = new Vector3(-1.2f, -0.9f, 21.0f);
				
				submenuIsActive = false;
				
				notificationFadeOut = false;
			}
		}	
	}
	
	/// <summary>
	/// Shows the duplicate-name notice at z 0. OnGUI hides the name field once this alpha reaches
	/// 0.2.
	/// </summary>
	private void OnFadeInNotification ()
	{
		GameObject.Find("Profile_Already_Exists_Transparent_Background").collider.enabled = true;
		GameObject.Find("Profile_Already_Exists_Notification").transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		
		if(submenuTimer > 2)
		{
			notificationAlphaModifier.a += 0.3f;
			
			submenuTimer = 0;
			
			OnApplyAlpha();
			
			if(notificationAlphaModifier.a > 1.0f)
			{
				notificationFadeIn = false;
			}
		}
	}
	
	/// <summary>
	/// Writes each stored color to its fixed group of objects. Every change to an alpha field must
	/// be followed by this call to become visible.
	/// </summary>
	private void OnApplyAlpha ()
	{

		GameObject.Find("ProfilesMenuHolder").renderer.material.color = alphaModifier;
		GameObject.Find("New_Profile_Button").renderer.material.color = alphaModifier;
		GameObject.Find("Delete_Profile_Button").renderer.material.color = alphaModifier;
		GameObject.Find("Text_New_Profile_Button").renderer.material.color = alphaModifier;
		GameObject.Find("Text_Delete_Profile_Button").renderer.material.color = alphaModifier;
		GameObject.Find("CloseMenu_Profile_Button").renderer.material.color = alphaModifier;
		GameObject.Find("Profile_Menu_Transparent_Background").renderer.material.color = alphaModifier;
		
		GameObject.Find("Delete_Menu_Notification").renderer.material.color = submenuAlphaModifier;
		GameObject.Find("Delete_No").renderer.material.color = submenuAlphaModifier;
		GameObject.Find("Delete_Yes").renderer.material.color = submenuAlphaModifier;
		GameObject.Find("Delete_Transparent_Background").renderer.material.color = submenuAlphaModifier;
		GameObject.Find("Delete_Notification_Text_Message").renderer.material.color = submenuAlphaModifier;
		
		GameObject.Find("Input_Text_Holder").renderer.material.color = inputTextfieldAlphaModifier;
		GameObject.Find("Imput_No").renderer.material.color = inputTextfieldAlphaModifier;
		GameObject.Find("Imput_Yes").renderer.material.color = inputTextfieldAlphaModifier;
		GameObject.Find("Input_Menu_Transparent_Background").renderer.material.color = inputTextfieldAlphaModifier;
		
		GameObject.Find("Profile_Already_Exists_Holder").renderer.material.color = notificationAlphaModifier;
		GameObject.Find("Profile_Already_Exists_Transparent_Background").renderer.material.color = notificationAlphaModifier;
		GameObject.Find("Profile_Already_Exists_Yes").renderer.material.color = notificationAlphaModifier;
	}
	
	/// <summary>
	/// Uses its own raycast. Yes and No react only while hovered, and each hover swaps in its
	/// hover, pressed or off texture.
	/// </summary>
	private void OnDeleteSubmenu() 
	{
		
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			//YES
			if (hit.transform.gameObject.name.Contains("Delete_Yes")) 
			{
				GameObject.Find("Delete_Yes").renderer.material.mainTexture = Resources.Load("__0006_Profile-text-imput-Apply-Hover") as Texture2D;
				if (Input.GetMouseButtonDown(0)) 
				{
					
					GameObject.Find("Profile_Menu_Buttons_Blocker").collider.enabled = false;
					
					GameObject.Find("Delete_Yes").renderer.material.mainTexture = Resources.Load("__0007_Profile-text-imput-Apply-On") as Texture2D;
					
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
					
					
					deleteMenuVisible = false;
					//if we hit the delete yes button this should clear a profile
					profileCanBeDeleted = true;
					fieldWasCleared = false;
					
					//in case that there is only one profile created delete yes leaves the profile display blank
					if (PlayersProfilesArray.Count == 1) 
					{
						createNewProfile = true;
						inputTextfieldAlphaModifier.a = 1.0f;
						OnImputSubmenu();
					}
					else
					{
						createNewProfile = false;
					}
					
					// The name to remove is read from the active slot's label. It is cleared from
					// the project data first and then from the list, where only the first matching
					// entry is removed.
					try 
					{
						GameObject.Find("Delete_Yes").collider.enabled = false;
						//clears the profile list in the game
						InstantiateXML_Logic.ClearProjectOfUnusedProfiles(GameObject.Find("Camp_" + activeProfile + "_Text").GetComponent<TextMesh>().text);
						PlayersProfilesArray.Remove(GameObject.Find("Camp_" + activeProfile + "_Text").GetComponent<TextMesh>().text);
						//clears the last profile slot
						GameObject.Find("Camp_" + (PlayersProfilesArray.Count + 1) + "_Text").GetComponent<TextMesh>().text = string.Empty;
						
						OnApplyAlpha();
						
						submenuFadeOut = true;
						//this also refreshes the list
						refreshProfilesList();
						
						// Below slot 2, an empty list reopens the input submenu at once.
						if(currentPlayerProfile > 1)
						{
							currentPlayerProfile -= 1;
							nameAlreadyInList = false;
						}
						else
						{
							currentPlayerProfile = 1;
							if (PlayersProfilesArray.Count == 0) {
								OnImputSubmenu();
							}
							nameAlreadyInList = false;
							profileWasClicked = false;
						}
						
						// If slot 1 was active it stays on slot 1; otherwise the highlight moves
						// to the last remaining slot. For example, active slot 3 of 3 becomes 2,
						// and active slot 2 of 4 becomes 3.
						if(activeProfile > 1)
						{
							activeProfile = PlayersProfilesArray.Count;
						}
						else
						{
							activeProfile = 1;
						}
						selectedProfile = string.Empty;
					} catch {
					}
				
					//refresh the xml file whith the list of profiles
					InstantiateXML_Logic.ProjectUserDetails_Loader_UpdateDatabase(PlayersProfilesArray, activeProfile);
				}
			} else {
					GameObject.Find("Delete_Yes").renderer.material.mainTexture = Resources.Load("__0005_Profile-text-imput-Apply-Off") as Texture2D;
			}
			
			
			//NO === CLOSE DELETE SUBMENU
			if (hit.transform.gameObject.name.Contains("Delete_No")) 
			{
				GameObject.Find("Delete_No").renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;
				if (Input.GetMouseButtonDown(0)) {
					
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
					
					GameObject.Find("Delete_No").renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;
					
					deleteMenuVisible = false;
					profileCanBeDeleted = false;
					submenuFadeOut = true;
					
					OnApplyAlpha();
				}
			} else {
					GameObject.Find("Delete_No").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
			}
		}
		
	}
	
	//used in combination with raycast to spawn yes or no button
	private void OnImputSubmenu()
	{
		// While below the limit, the input menu is placed and shown every time this runs, which is
		// every frame while createNewProfile is set.
		if(PlayersProfilesArray.Count < maxProfilesNumber)
		{
			GameObject.Find("Input_Text_Menu").transform.position = new Vector3(0.0f, 0.0f, -0.124563f);
			GameObject.Find("Input_Menu_Transparent_Background").collider.enabled = true;
			
			OnApplyAlpha();
			
		}
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			//YES
			if (hit.transform.gameObject.name.Contains("Imput_Yes")) 
			{
				hit.transform.gameObject.renderer.material.mainTexture = Resources.Load("__0006_Profile-text-imput-Apply-Hover") as Texture2D;
				if (Input.GetMouseButtonDown(0) || enterWasPressed == true) 
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
					
					// A name already in the list starts the duplicate notice, and the add below is
					// refused.
					if (PlayersProfilesArray.Contains(newProfileNameString)) {
						nameAlreadyInList = true;
						notificationFadeIn = true;
					}

					hit.transform.gameObject.renderer.material.mainTexture = Resources.Load("__0007_Profile-text-imput-Apply-On") as Texture2D;
					
					// Accepts only a non-empty name that is not already listed.
					if(newProfileNameString != string.Empty && currentPlayerProfile < (maxProfilesNumber + 1)
						&& nameAlreadyInList == false)
					{
						// If the whole menu is hidden (first profile after startup or after
						// deleting all), it fades in as well.
						if(alphaModifier.a < .2f)
						{
							fadeIn = true;
						}
						
						inputFadeOut = true;
						
						// The name goes into the slot after the last one. For example, with 2
						// profiles it goes to slot 3, activeProfile becomes 3, and
						// currentPlayerProfile then becomes 4.
						currentPlayerProfile = PlayersProfilesArray.Count + 1;
						activeProfile = currentPlayerProfile;
						GameObject.Find("Camp_" + currentPlayerProfile + "_Text").GetComponent<TextMesh>().text = newProfileNameString;
						
						// All labels are recolored to the main alpha so the new label matches the
						// others.
						for (int i = 1; i < maxProfilesNumber + 1; i++) 
						{
							GameObject.Find("Camp_" + i + "_Text").renderer.material.color = alphaModifier;
						}
						
						PlayersProfilesArray.Add(newProfileNameString);
						
						
						enterWasPressed = false;
						currentPlayerProfile += 1;
						createNewProfile = false;
						
						//deletes the allready typed in names
						newProfileNameString = string.Empty;
						
						//this is used right after a profile AFTER deleting everything
						if(currentPlayerProfile == 1 && fadeOnlyOnce == false)
						{
							OnFadeOut();
							fadeOnlyOnce = true;
						}
						
						//refresh the xml file whith the list of profiles
						InstantiateXML_Logic.ProjectUserDetails_Loader_UpdateDatabase(PlayersProfilesArray, activeProfile);
					}
				} 
					
			} else {
					GameObject.Find("Imput_Yes").renderer.material.mainTexture = Resources.Load("__0005_Profile-text-imput-Apply-Off") as Texture2D;
			}
			
			//NO === CLOSE INPUT SUBMENU
			if (hit.transform.gameObject.name.Contains("Imput_No")) 
			{
				hit.transform.gameObject.renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;
				// only closes when at least one profile exists
				if (Input.GetMouseButtonDown(0) 
				    && anyProfileCreated == true 
				    && PlayersProfilesArray.Count != 0)
				{
					
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
					
					hit.transform.gameObject.renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;
					
					createNewProfile = false;
					
					
					//deletes the allready typed in names
					newProfileNameString = string.Empty;
					
					inputFadeOut = true;
				}
			} else {
					GameObject.Find("Imput_No").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
			}
		}
	}//end of submenu function
	
	
	
	//in game gui where the textbox is rendered
	private void OnGUI()
	{
		if(thisInitialised == true)
		{
			// BeginGUI and EndGUI bracket all drawing in this method.
			GUISizer.BeginGUI();
			
			Input.eatKeyPressOnTextFieldFocus = true;
			
			// Rounds the monitor's width/height ratio to 3 decimals and keeps the first 3
			// characters. For example, 1024x768 gives 1.333, so "1.3"; 1280x1024 gives "1.2";
			// 1920x1080 gives "1.7", which takes the else layout.
			string currentAspectRatio = ((float)Screen.currentResolution.width / (float)Screen.currentResolution.height).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Substring(0,3);
			
			//text rendering on the first imput submenu
			if (anyProfileCreated == false)
			{
				// First-run field, shown until any profile exists. It takes focus only when no
				// control holds focus.
				GUI.SetNextControlName("Text2");
				if (GUI.GetNameOfFocusedControl() == string.Empty) 
				{
					GUI.FocusControl("Text2");
				}
				
				if(currentAspectRatio == "1.3" || currentAspectRatio == "1.5")
				{
					// The 10 caps the field's length.
					newProfileNameString = GUI.TextField (new Rect (380.84f, 262.0f, 258.0f, 31.0f), newProfileNameString, 10, textfieldStyle);
				}else if(currentAspectRatio == "1.2")
				{
					newProfileNameString = GUI.TextField (new Rect (380.84f, 258.0f, 257.0f, 31.0f), newProfileNameString, 10, textfieldStyle);
				}else
				{
					newProfileNameString = GUI.TextField (new Rect (380.84f, 262.35f, 257.0f, 31.0f), newProfileNameString, 10, textfieldStyle);
				}
			}
			//CHECKS IF ESCAPE WAS PRESSED IN ORDER TO EXIT THE PROFILES MENU
			if(showButtons == true && Input.GetKeyDown("escape"))
			{
				showButtons = false;
				fadeOut = true;
			}
			
			//removes all characters exept letters and digits
			if(!Input.GetKeyDown("return"))
			{
				// For example, "Ab c-1" becomes "Abc1". The filter is skipped on the frame Return
				// goes down.
				newProfileNameString = Regex.Replace(newProfileNameString, "[^a-zA-Z0-9]", string.Empty);
			}
			
			//validates it just like in javascript
			if(PlayersProfilesArray.Count > 0)
			{
				if(PlayersProfilesArray.Contains(newProfileNameString))
				{
					nameAlreadyInList = true;
				}
				else
				{
					nameAlreadyInList = false;
				}
			}
			
			//IMPUT NAME FIELD
			if(createNewProfile == true)
			{
				// The field is hidden while the duplicate notice is more than faintly visible
				// (alpha 0.2 or above) and when the list is full.
				GUI.SetNextControlName("Text1");
				if(PlayersProfilesArray.Count < maxProfilesNumber)
				{
					if(notificationAlphaModifier.a < .2f)
					{
						if(currentAspectRatio == "1.3" || currentAspectRatio == "1.5")
						{
							newProfileNameString = GUI.TextField (new Rect (380.84f, 262.0f, 258.0f, 31.0f), newProfileNameString, 10, textfieldStyle);
						}else if(currentAspectRatio == "1.2")
						{
							newProfileNameString = GUI.TextField (new Rect (380.84f, 258.0f, 257.0f, 31.0f), newProfileNameString, 10, textfieldStyle);
						}else
						{
							newProfileNameString = GUI.TextField (new Rect (380.84f, 262.35f, 257.0f, 31.0f), newProfileNameString, 10, textfieldStyle);
						}
					}
					
					if (GUI.GetNameOfFocusedControl() == string.Empty) 
					{
						GUI.FocusControl("Text1");
					}
					
				}
			}
			
			//remembers the clicked profile field
			if(Input.GetMouseButtonDown(0) && fieldWasCleared == false)
			{
				//clicked object location
				RaycastHit hit = new RaycastHit();
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	
				if(Physics.Raycast(ray, out hit))
				{
					if (hit.transform.gameObject.name.Contains("Camp_") && hit.transform.gameObject.name.Contains("_Text")) {
						
						selectedProfile = hit.transform.gameObject.name;
					}
				}
			}
			
			GUISizer.EndGUI();
		}	
	}//end of ongui method
	
	//updates the text to be visible on console
	private void refreshProfilesList()
	{
		// Writes names into slots 1 to Count only. Slots past the end keep their old text, so
		// callers that shrink the list must blank them.
		for(int i = 0; i < PlayersProfilesArray.Count; i++)
		{
			GameObject.Find("Camp_" + (i + 1) + "_Text").GetComponent<TextMesh>().text = PlayersProfilesArray[i];
		}
		
	   fieldWasCleared = false;
	}
	
	//updates the profile slot textures and handles profile selection
	private void refreshProfilesTextures()
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Filled slots show the off or hover texture, and a click on a slot's label makes that
		// slot active. Empty slots get the empty-slot texture and are not raycast.
		for(int i = 1; i < maxProfilesNumber + 1; i++)
		{
			if(GameObject.Find("Camp_" + i + "_Text").GetComponent<TextMesh>().text != string.Empty)
			{
				GameObject.Find("Camp_" + i + "_Holder").renderer.material.mainTexture = Resources.Load("__0011_New-Profile-Off") as Texture2D;
				
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.transform.gameObject.name.Contains("Camp_" + i + "_Text"))
					{
						GameObject.Find("Camp_" + i + "_Holder").renderer.material.mainTexture = Resources.Load("__0010_New-Profile-Hover") as Texture2D;
						if (Input.GetMouseButtonDown(0)) 
						{
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
							
							profileWasClicked = true;
							activeProfile = i;
						}	
					} else {
						GameObject.Find("Camp_" + i + "_Holder").renderer.material.mainTexture = Resources.Load("__0011_New-Profile-Off") as Texture2D;
					}
				}
			}
			else 
			{
				GameObject.Find("Camp_" + i + "_Holder").renderer.material.mainTexture = Resources.Load("__0012_Profile-Slot-Off") as Texture2D;
			}
			
			// Repaints the active slot as "on" after each filled slot is processed, so hover
			// textures cannot override it.
			if(profileWasClicked == true && GameObject.Find("Camp_" + i + "_Text").GetComponent<TextMesh>().text != string.Empty && PlayersProfilesArray.Count > 0)
			{
				GameObject.Find("Camp_" + activeProfile + "_Holder").renderer.material.mainTexture = Resources.Load("__0009_New-Profile-On") as Texture2D;
			}
		}
	}
}
