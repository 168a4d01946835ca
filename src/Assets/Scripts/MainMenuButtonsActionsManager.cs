/*
 * Handles clicks on the 3D main-menu buttons. Each frame a ray is cast from the mouse on Fire1,
 * and the hit collider's name picks the action. Actions play a click sound through the
 * SoundManager on the Main Camera, then open the profile panel, load the credits scene, start or
 * refuse the game, or open an options panel. The Play path reads the shared current user in
 * OpenWorldGameManager. A user at difficulty -1 gets the difficulty panel, other users go straight
 * to StartGame, and a finished story shows a notice instead.
 */
using UnityEngine;

public class MainMenuButtonsActionsManager : MonoBehaviour 
{
	public AudioClip clickMeSound;
	public bool transitionWasStarted=false;
	
	void Start () 
	{
	}
	void Update ()
	{
		
		// The ray is built every frame but is only used when Fire1 went down in this frame.
		Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if( Input.GetButtonDown("Fire1") )
        {
        	RaycastHit hit;
			
			UnityEngine.Debug.Log("in main menu :"+ray);
			
			if( Physics.Raycast( ray, out hit ) )
			{
				Debug.Log("in main menu hit "+hit.collider.name);
				
				if(  hit.collider.name == 	"Button_ProfileMenu" )
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1.0f,false);
					ShowProfilePannel();
				}
				
				if(  hit.collider.name == 	"Button_CreditsMenu" )
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1.0f,false);
					LoadCreditsMenuStage();
				}
				// Play reacts only when the current user passes ProjectCurrentUserManager's name
				// check.
				if(  hit.collider.name == 	"Button_MM_Play"  && ProjectCurrentUserManager.CheckCurrentUserValidName(OpenWorldGameManager.projectUserDetail_CurrentUser))
				{
					if(OpenWorldGameManager.projectUserDetail_CurrentUser.GameFinished==false)
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1.0f,false);
						HorizontalGUIObjectTextList.zoomedIn=false;
						
						//check and Load DifficultySettings
						if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting==-1)
						{
							// With DificultySetting at -1 the game is not started here. Instead,
							// the hidden-object interaction is set to scroll with no wait and the
							// DifficultyPanel prefab is spawned.
							GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().scrollNeeded=true;
							GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().wait = 0.0f;
							
							OpenWorldGameManager.difficultySettingsRead=false;
							GameObject.Find("Main Camera").GetComponent<LoadHint>().hintIsRuning=false;
							Instantiate(Resources.Load("DifficultyPanel"));
						}
						else
						{
							OpenWorldGameManager.difficultySettingsRead=false;
							GameObject.Find("Main Camera").GetComponent<LoadHint>().hintIsRuning=false;
							StartGame();
						}
						// Reset on both difficulty paths, before any game is started.
						GameObject.Find("Main Camera").GetComponent<RemoveObjectsBasedOnDifficulty>().sparkleRemoved=false;
					}
					else
					{
						// A finished game blocks Play: the notification script is enabled, set to
						// fade in, and shown with the message.
						GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().enabled=true;
						GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().fadeOut=false;
						GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().fadeIn=true;
						GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().ShowPanel("The story has already been completed.\n To start a new game create a new \n player using the “Profile” menu.");
					}
				}
				
				if(  hit.collider.name == 	"Button_MM_Options" )
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("button_CLICK",1.0f,false);
					
					// The name append acts as a probe. If neither options panel clone exists, ??
					// yields null, the member access throws, and the catch opens a new panel, so a
					// second panel is not spawned while one exists.
					try
					{
						(GameObject.Find("OptionsPanel(Clone)") ?? GameObject.Find("OptionsPanel20(Clone)")).name+="";
					}
					catch
					{
						GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().enabled=true;
						ShowOptionPannel();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the hidden-object interaction's firstRun, fades out sounds, spawns the front transition
	/// prefab and records transitionWasStarted.
	/// </summary>
	public void StartGame()
	{
		GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().firstRun=true;
		GameObject.Find("Main Camera").GetComponent<SoundManager>().StopSoundsWithFade();
		Instantiate(Resources.Load("Tranzitie Frontala"));
		
		transitionWasStarted=true;
	}
	
	
	void LoadCreditsMenuStage()
	{
		Application.LoadLevel("MenuCredits");
	}
	
	
	/// <summary>
	/// Disables the profile button's collider and hands the profile list to ProfilePannelManager
	/// along with the index of the last-loaded profile. It then fades the panel in and enables the
	/// new and delete buttons.
	/// </summary>
	void ShowProfilePannel()
	{
		GameObject.Find("Button_ProfileMenu").collider.enabled=false;
		// pos stays 0 when no profile is LastLoaded; otherwise the first marked profile wins.
		int pos=0;
		
		GameObject.Find("MainMenuCameraUtil").GetComponent<ProfilePannelManager>().showOptionsNotification=false;
		
		for(int i=0;i<OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count;i++)
		{
			if(OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[i].LastLoaded)
			{
				pos=i;
				break;
			}
			
		}
		
		GameObject.Find("MainMenuCameraUtil").GetComponent<ProfilePannelManager>().CustomConstructor(OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList,pos);
		GameObject.Find("MainMenuCameraUtil").GetComponent<ProfilePannelManager>().fadeIn=true;
		GameObject.Find("MainMenuCameraUtil").GetComponent<ProfilePannelManager>().showButtons = true;
		
		
		GameObject.Find("New_Profile_Button").collider.enabled=true;
		GameObject.Find("Delete_Profile_Button").collider.enabled=true;
			
		GameObject.Find("MainMenuCameraUtil").GetComponent<ProfilePannelManager>().thisInitialised=true;
	}
	
	
	/// <summary>
	/// A graphicsShaderLevel above 21 picks OptionsPanel, so a level of 30 gets OptionsPanel and 20
	/// gets OptionsPanel20. These match the two clone names probed on the Options click.
	/// </summary>
	void ShowOptionPannel()
	{
		if(SystemInfo.graphicsShaderLevel>21)
		{
			Instantiate( (GameObject) Resources.Load("OptionsPanel") );
		}
		else
		{
			Instantiate( (GameObject) Resources.Load("OptionsPanel20") );
		}
	}

}
