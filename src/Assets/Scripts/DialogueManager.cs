/*
 * Runs a two-sided portrait dialogue over a scene, keeping all state in static fields so the
 * static entry points and the per-frame Update share it. One of the two CustomConstructor methods
 * resets that state, finds the left and right portrait objects and hands raw lines to
 * PrepareDialogue. PrepareDialogue wraps the text, pulls out each line's speaker field and shows
 * the first line. Update then drives everything frame by frame: a countdown before the panels fade
 * in, clicks on the accept and cancel panels, portraits sliding out and in when speakers change,
 * and the fade-out that RequestFadeOutDialogue starts. Lines are '#'-separated, with the speaker
 * pair in field 1 and the shown text in field 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogueManager : MonoBehaviour {
	
	/// <summary>
	/// Static, so both constructor methods and every instance's Update read and write the same
	/// flags; thisEnabled plus a false thisInitialised is what makes Update start the countdown.
	/// </summary>
	public static bool thisInitialised, thisEnabled, fadeInDialoguesRequested, fadeOutDialoguesRequested;
	private static bool moveInDialogue_Left_TexturesRequested, moveInDialogue_Right_TexturesRequested,  //animations vars
							moveOutDialogue_Left_TexturesRequested, moveOutDialogue_Right_TexturesRequested,
							startTimer;

	/// <summary>
	/// dialogueManagerExitCondition becomes true only when Accept is clicked on the last line;
	/// dialogueManagerActionCompleted goes false when a dialogue starts and back to true once the
	/// fade-out has fully finished.
	/// </summary>
	public static bool dialogueManagerExitCondition, dialogueManagerActionCompleted;

	/// <summary>
	/// Set by CheckForSpeakerChange: checkedForSpeakerChange asks Update to load textures and slide
	/// portraits in, and each side flag asks Update to slide that portrait out first.
	/// </summary>
	private static bool checkedForSpeakerChange, speaker_Left_ChangeRequiered, speaker_Right_ChangeRequiered;

	/// <summary>
	/// Counted down by 0.1 per frame rather than by time, so a value of 3 gives a delay of about
	/// thirty frames.
	/// </summary>
	private static float timerCounter; 
	/// <summary>
	/// Position in dialogueList and dialogueSpeakersList; the two lists are filled in the same
	/// order, so one index serves both.
	/// </summary>
	private static int dialogueIndex = 0;
	/// <summary>
	/// Scratch colour for the fade methods; it is copied from DialogueAccept each frame, so all
	/// three panels take DialogueAccept's colour, not just its alpha.
	/// </summary>
	private Color objectsColor;	

	/// <summary>
	/// dialogueList holds the wrapped lines; dialogueSpeakersList holds field 1 of each line, in
	/// the form "left|right".
	/// </summary>
	private static List<string> dialogueList, dialogueSpeakersList;
	
	private static GameObject dialogueCharacther_Left_Reference, dialogueCharacther_Right_Reference;
	
	/// <summary>
	/// The speaker holders keep the last shown names with any '!' already removed, so a speaker
	/// only changing between active and inactive is not seen as a new speaker.
	/// </summary>
	private static string speakerLeftNameHolder, speakerRightNameHolder, levelStatus;
	
	void Start ()
	{
		thisEnabled = false;
		thisInitialised = false;
		startTimer = false;
		checkedForSpeakerChange= false;
		levelStatus = null;
		speaker_Left_ChangeRequiered = false;
		speaker_Right_ChangeRequiered = false;
		// True here marks the manager as idle until a constructor method starts a dialogue.
		dialogueManagerActionCompleted = true;
		speakerLeftNameHolder = null; //speakers
		speakerRightNameHolder = null; 

	}
		
	void Update () 
	{


		// Latches only once per dialogue: the constructor methods reset thisInitialised so the
		// countdown restarts for each new dialogue.
		if( ! thisInitialised && thisEnabled ){
			startTimer = true;
			thisInitialised = true;
		}
		
		//timer 
		if( startTimer && ! OpenWorldGameManager.crossingWordEnabled){
			timerCounter = timerCounter - 0.1f;
			if(timerCounter < 0){
			
				// The stage panels must have finished fading out before the dialogue panels start
				// fading in; after that, the object-found GUI cleanup and one fade-in step run on
				// every frame until the fade-in returns true.
				if( fadeInDialoguesRequested && GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().FadeOutHiddenStageObjectPannels() ){//daca este ordonat sa fadein si fadeout este terminat
					
					DestroyObjectFoundGUIAnimations(); 
					
					if( FadeInDialoguePannels() ){//daca panourile s au fadeat in stop timer
						startTimer = false;
						fadeInDialoguesRequested = false;
					}
				}
				
				
				// Short-circuiting means the stage panels only begin fading back in once the
				// dialogue panels report fully faded; only when both are done is the manager
				// marked idle again.
				if( fadeOutDialoguesRequested  && FadeOutDialoguePannels() && GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().FadeInHiddenStageObjectPannels() ){
					startTimer = false;
					fadeOutDialoguesRequested = false;
					dialogueManagerActionCompleted = true;
				}
			}
		}



		if( ! OpenWorldGameManager.crossingWordEnabled){

			// Slides the left portrait right by 0.1 world units per frame until its local x
			// reaches -2.428577, the on-screen rest position; the request clears itself there.
			if( moveInDialogue_Left_TexturesRequested && dialogueCharacther_Left_Reference != null){
				if( dialogueCharacther_Left_Reference.transform.localPosition.x < -2.428577f){
					
					dialogueCharacther_Left_Reference.transform.position = new Vector3(dialogueCharacther_Left_Reference.transform.position.x + 0.1f, dialogueCharacther_Left_Reference.transform.position.y, dialogueCharacther_Left_Reference.transform.position.z);
				}else{
					moveInDialogue_Left_TexturesRequested = false;
				}
			}
			
			if( moveInDialogue_Right_TexturesRequested && dialogueCharacther_Right_Reference != null){
				if( dialogueCharacther_Right_Reference.transform.localPosition.x > 2.428577f){
					dialogueCharacther_Right_Reference.transform.position = new Vector3( dialogueCharacther_Right_Reference.transform.position.x - 0.1f , dialogueCharacther_Right_Reference.transform.position.y, dialogueCharacther_Right_Reference.transform.position.z);
				}else{
					moveInDialogue_Right_TexturesRequested = false;
				}
			}
			
			// Slide-out targets are ±5.428577, three units beyond the rest positions; the same
			// bounds end the faster speaker-change slides further down.
			if( moveOutDialogue_Left_TexturesRequested && dialogueCharacther_Left_Reference != null){
				if( dialogueCharacther_Left_Reference.transform.localPosition.x > -5.428577f){
					dialogueCharacther_Left_Reference.transform.position = new Vector3(dialogueCharacther_Left_Reference.transform.position.x - 0.1f, dialogueCharacther_Left_Reference.transform.position.y, dialogueCharacther_Left_Reference.transform.position.z);
				}else{
					moveOutDialogue_Left_TexturesRequested = false;
				}
			}
			
			if( moveOutDialogue_Right_TexturesRequested && dialogueCharacther_Right_Reference != null){
				if( dialogueCharacther_Right_Reference.transform.localPosition.x < 5.428577f){
					dialogueCharacther_Right_Reference.transform.position = new Vector3( dialogueCharacther_Right_Reference.transform.position.x + 0.1f , dialogueCharacther_Right_Reference.transform.position.y, dialogueCharacther_Right_Reference.transform.position.z);
				}else{
					moveOutDialogue_Right_TexturesRequested = false;
				}
			}

		}
		
		// Clicks are ignored while the countdown runs, while any portrait is moving, or when
		// Time.timeScale is not 1, so one click cannot act twice or interrupt an animation.
		if( ! startTimer && thisInitialised && ! moveInDialogue_Left_TexturesRequested && ! moveInDialogue_Right_TexturesRequested 
		   && ! moveOutDialogue_Left_TexturesRequested && ! moveOutDialogue_Right_TexturesRequested
		   && ! speaker_Left_ChangeRequiered && ! speaker_Right_ChangeRequiered
		   && Input.GetButtonDown("Fire1")
		   && Time.timeScale == 1){

			RaycastHit hit;
			Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)){
				// Cancel closes the dialogue without setting dialogueManagerExitCondition; outside
				// levels whose name contains "Mini" it also clears the level trigger on the
				// camera.
				if(hit.collider.name == "DialogueCancel"){
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
					RequestFadeOutDialogue();
					if(!Application.loadedLevelName.Contains("Mini")){
						GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().levelTriggerFound = false;
					}
				}
				
				if(hit.collider.name == "DialogueAccept"){
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);
					// With three lines, clicks at index 0 and 1 advance to 1 and 2; a click at
					// index 2 fades out and sets the exit condition.
					if(dialogueIndex < dialogueList.Count -1 ){
						dialogueIndex = dialogueIndex + 1;
						DisplayDialogueLine(dialogueList[dialogueIndex], dialogueSpeakersList);
					}else{
						RequestFadeOutDialogue();
						dialogueManagerExitCondition = true;
					}
					
				}
				
			}
			
		}

		if( ! OpenWorldGameManager.crossingWordEnabled){

			// Speaker-change slide-outs move 0.5 units per frame, five times faster than the
			// normal slides.
			if( speaker_Left_ChangeRequiered && dialogueCharacther_Left_Reference != null){
				if( dialogueCharacther_Left_Reference.transform.localPosition.x > -5.428577f){	
					dialogueCharacther_Left_Reference.transform.position = new Vector3( dialogueCharacther_Left_Reference.transform.position.x - 0.5f , dialogueCharacther_Left_Reference.transform.position.y, dialogueCharacther_Left_Reference.transform.position.z);
				}else{
					speaker_Left_ChangeRequiered = false;
				}
			}
			
			if( speaker_Right_ChangeRequiered && dialogueCharacther_Right_Reference != null){
				if( dialogueCharacther_Right_Reference.transform.localPosition.x < 5.428577f){
					dialogueCharacther_Right_Reference.transform.position = new Vector3( dialogueCharacther_Right_Reference.transform.position.x + 0.5f , dialogueCharacther_Right_Reference.transform.position.y, dialogueCharacther_Right_Reference.transform.position.z);
				}else{
					speaker_Right_ChangeRequiered = false;
				}
			}		
			
			
			// Runs after any slide-out has finished. If no speaker changed, textures are still
			// reloaded, so the active or inactive look updates, and the move-in requests end at
			// once because the portraits already sit at their rest positions. A side set to "N/A"
			// stays off screen.
			if( checkedForSpeakerChange && ! speaker_Left_ChangeRequiered && ! speaker_Right_ChangeRequiered){
				LoadDialogueTextures(dialogueSpeakersList);
				if(speakerLeftNameHolder != "N/A"){
					moveInDialogue_Left_TexturesRequested = true;
				}
				if(speakerRightNameHolder != "N/A"){
					moveInDialogue_Right_TexturesRequested = true;
				}
				
				checkedForSpeakerChange = false;
			}

		}
		
		
	} //END UPDATE

	
	/// <summary>
	/// Removes every active scene object whose name contains "CubPentruXInGUI"; it runs on each
	/// frame of the fade-in.
	/// </summary>
	private void DestroyObjectFoundGUIAnimations(){
		GameObject[] sceneObjectsArray = FindObjectsOfType( typeof(GameObject) ) as GameObject[];
		
	    for(int i = 0; i < sceneObjectsArray.Length; i++){
	        if( sceneObjectsArray[i].name.Contains("CubPentruXInGUI") ){
				Destroy(sceneObjectsArray[i]);
			}
		}
    }
	
	/// <summary>
	/// Instance method reached through the Main Camera's DialogueManager; a line without two '#'
	/// separators throws here, and nothing catches it.
	/// </summary>
	private void DetermineDialogueSpeakers( string[] arg0_DialogueString ){
		for(int i = 0; i < arg0_DialogueString.Length; i++){
			dialogueSpeakersList.Add( arg0_DialogueString[i].Split( '#' )[1]);
		}
	}
	
	/// <summary>
	/// Starts the closing sequence: the countdown restarts at 3, both portraits slide out, and
	/// Update handles the panel fade-out.
	/// </summary>
	private static void RequestFadeOutDialogue(){

		thisEnabled = false;
		fadeOutDialoguesRequested = true;
		fadeInDialoguesRequested = false; //vars that start the fading animations
		startTimer = true;
		timerCounter = 3;
		
		moveOutDialogue_Left_TexturesRequested = true;
		moveOutDialogue_Right_TexturesRequested = true;
		
		// Ends the level only for a finished story dialogue ("Done") when no objects are left to
		// find and neither the manager's nor the loaded level name contains "Mini".
		if(HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount == 0 && levelStatus == "Done" && ! GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().loadedLevelName.Contains("Mini") && ! Application.loadedLevelName.Contains("Mini") ){
			GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().EndCurentHiddelLevel();
		}
		if( GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().loadedLevelName.Contains("Mini") && levelStatus == "Done" ){// if it is a mini level that is over show a little black fade
				Instantiate( Resources.Load("Tranzitie Laterala") );
		}
		// Cleared so the level-end actions above fire only once per dialogue.
		levelStatus=null;

	}
	
	/// <summary>
	/// Raises alpha by 0.1 per call and returns true only on the first call that finds it at or
	/// above 1, when the Accept and Cancel colliders are also switched on; from 0 that takes about
	/// eleven calls.
	/// </summary>
	private bool FadeInDialoguePannels(){
		bool tempBool = false;
		
		objectsColor = GameObject.Find("DialogueAccept").renderer.material.color;
		if( objectsColor.a < 1){
			objectsColor.a = objectsColor.a + 0.1f;
		}else{
			tempBool = true;
			EnableObjectsColliders(true);
		}
		
		GameObject.Find("DialogueTextHolder").GetComponent<MeshRenderer>().material.color = objectsColor;
		GameObject.Find("DialogueAccept").GetComponent<MeshRenderer>().material.color = objectsColor;
		GameObject.Find("DialogueCancel").GetComponent<MeshRenderer>().material.color = objectsColor;
		
		return tempBool;
	}
	
	/// <summary>
	/// Mirror of the fade-in, stepping alpha down until it is no longer above 0. In levels whose
	/// name contains "Main" or "cut" it does nothing and returns false. Any exception is swallowed
	/// and the current result returned.
	/// </summary>
	private bool FadeOutDialoguePannels(){
		bool tempBool = false;
		
		try {
		
		if(! Application.loadedLevelName.Contains("Main") && ! Application.loadedLevelName.Contains("cut")){
			objectsColor = GameObject.Find("DialogueAccept").renderer.material.color;
			if( objectsColor.a > 0){
				objectsColor.a = objectsColor.a - 0.1f;
			}else{
				tempBool = true;
				EnableObjectsColliders(false);
				// Outside levels whose name contains "Mini", the hidden-object list checks whether
				// more objects remain once the panels are gone.
				if( ! GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().loadedLevelName.Contains("Mini") && ! Application.loadedLevelName.Contains("Mini")){
					GameObject.Find("Main Camera").GetComponent<HorizontalGUIObjectTextList>().DetermineIfLevelContainsMoreHiddenObjects();
				}
			}
			
			GameObject.Find("DialogueTextHolder").GetComponent<MeshRenderer>().material.color = objectsColor;
			GameObject.Find("DialogueAccept").GetComponent<MeshRenderer>().material.color = objectsColor;
			GameObject.Find("DialogueCancel").GetComponent<MeshRenderer>().material.color = objectsColor;
		}		
		} catch {}
		
		return tempBool;
	}

	/// <summary>
	/// Entry point for a hidden-object click. It resets every per-dialogue flag, re-finds the
	/// portrait objects by name and prepares the given lines; the caller's array is changed in
	/// place by PrepareDialogue.
	/// </summary>
	public static void CustomConstructor_ClickedOnHiddenObject(string arg0_LevelName, string arg1_ClickedObjectName, string [] arg2_DialogueArray, string arg5_LevelTrigger){ //called when you click on a hidden object

		thisEnabled = true;
		thisInitialised = false;
		timerCounter = 3;
		fadeInDialoguesRequested = true;
		fadeOutDialoguesRequested = false;		
		dialogueManagerExitCondition = false;
		dialogueManagerActionCompleted = false;
		dialogueIndex = 0;
		
		speakerLeftNameHolder = null;
		speakerRightNameHolder = null;
		levelStatus = null;
		checkedForSpeakerChange = false;
		speaker_Left_ChangeRequiered = false;
		speaker_Right_ChangeRequiered = false;
		
		dialogueCharacther_Left_Reference = GameObject.Find("DialogueCharacther_Left");
		dialogueCharacther_Right_Reference = GameObject.Find("DialogueCharacther_Right");

		PrepareDialogue(arg2_DialogueArray);

						
		
	}

	/// <summary>
	/// Entry point for story dialogues. It collects lines from every template whose level name and
	/// status both match, in list order, so several matching templates are joined together.
	/// </summary>
	internal static void CustomConstructor_StartEndLevel(string arg0_loadedLevelName, string arg1_projectLevelStatus, List<ProjectCustomDialogues_Template> arg2_projectCustomDialogues_List){ //called when you want to display a story dialogue
		levelStatus = arg1_projectLevelStatus;
		thisEnabled = true;
		thisInitialised = false;
		timerCounter = 3;
		fadeInDialoguesRequested = true;
		fadeOutDialoguesRequested = false;
		dialogueManagerExitCondition = false;
		dialogueManagerActionCompleted = false;
		dialogueIndex = 0; //this index is used to change the dialogue line
		speakerLeftNameHolder = null;
		speakerRightNameHolder = null;
		checkedForSpeakerChange = false;
		speaker_Left_ChangeRequiered = false;
		speaker_Right_ChangeRequiered = false;
		dialogueCharacther_Left_Reference = GameObject.Find("DialogueCharacther_Left");
		dialogueCharacther_Right_Reference = GameObject.Find("DialogueCharacther_Right");
		
		//here is where you get the story dialogues by level name and status
		bool tempExtrasSwitch = true;
		List<string> tempDialogueList = new List<string>();


		
		for(int i = 0; i < arg2_projectCustomDialogues_List.Count; i++){
			if(tempExtrasSwitch){
				if( arg2_projectCustomDialogues_List[i].LevelName == arg0_loadedLevelName && arg2_projectCustomDialogues_List[i].LevelStatus == arg1_projectLevelStatus ){
					// An "N/A" entry discards the whole dialogue: the inner loop stops and
					// tempExtrasSwitch being false also stops the outer loop on its next pass.
					for(int j = 0; j < arg2_projectCustomDialogues_List[i].ENGGamePlayStoryDialog.Length; j++){
						if(arg2_projectCustomDialogues_List[i].ENGGamePlayStoryDialog[j] != "N/A"){
							tempDialogueList.Add(arg2_projectCustomDialogues_List[i].ENGGamePlayStoryDialog[j]);
						}else{
							tempExtrasSwitch = false;
							break;
						}
					}
				}
			}else{
				break;
			}
		}
		
		// When nothing matches, the list is empty, so PrepareDialogue's first-line display throws
		// and its catch loads the main menu; after an "N/A", non-menu, non-cut levels close the
		// dialogue at once.
		if(tempExtrasSwitch){
			string[] tempDialogueArray = new string[tempDialogueList.Count];
			tempDialogueList.CopyTo(tempDialogueArray);
			PrepareDialogue(tempDialogueArray);
		}else if(! arg0_loadedLevelName.Contains("Menu") && ! arg0_loadedLevelName.Contains("cut")){
			RequestFadeOutDialogue();
		}
		
	}

	internal static void CustomDestroyer(){


	}
	
	/// <summary>
	/// Splits the current speaker field on '|', which must appear at least once, strips the first
	/// character of a name containing '!' and compares each side with the stored name. Example:
	/// going from "A|B" to "!A|C" keeps the left portrait and slides the right one out.
	/// </summary>
	private static void CheckForSpeakerChange(string arg0_DialogueLine, List<string> arg1_Speakers){
		
		string[] tempArray = new string[2];
		
		tempArray = arg1_Speakers[dialogueIndex].Split('|');
		
		if(tempArray[0] != "N/A" && tempArray[0].Contains("!")){ 
			tempArray[0] = tempArray[0].Remove(0, 1);} 
		if(tempArray[1] != "N/A" && tempArray[1].Contains("!")){
			tempArray[1] = tempArray[1].Remove(0, 1);}
		
		if(speakerLeftNameHolder != tempArray[0]){
			speaker_Left_ChangeRequiered = true;
		}else{
			speaker_Left_ChangeRequiered = false;
		}
		
		if(speakerRightNameHolder != tempArray[1]){
			speaker_Right_ChangeRequiered = true;
		}else{
			speaker_Right_ChangeRequiered = false;
		}
		
		speakerLeftNameHolder = tempArray[0];
		speakerRightNameHolder = tempArray[1];
		
		checkedForSpeakerChange = true;
	}
	
	/// <summary>
	/// Loads TexturiDialog/&lt;name&gt;_Active for a side whose name contains '!', otherwise
	/// &lt;name&gt;_Inactive; an "N/A" side keeps its current texture.
	/// </summary>
	private static void LoadDialogueTextures( List<string> arg0_Speakers ){
		
		string[] auxiliaryStringArray = new string[2];
		
		auxiliaryStringArray = arg0_Speakers[dialogueIndex].Split('|');
		
		//left speaker load texture
		if(auxiliaryStringArray[0] != "N/A"){
			if(auxiliaryStringArray[0].Contains("!")){ 
				auxiliaryStringArray[0] = auxiliaryStringArray[0].Remove(0, 1); //remove first character beciase we dont need the speaker active(!) indicator anymore
			
				dialogueCharacther_Left_Reference.renderer.material.mainTexture = (Texture2D)Resources.Load("TexturiDialog/" + auxiliaryStringArray[0] + "_Active");
			}else{
				dialogueCharacther_Left_Reference.renderer.material.mainTexture = (Texture2D)Resources.Load("TexturiDialog/" + auxiliaryStringArray[0] + "_Inactive");
			}
		}
		
		//right speaker load texture
		if(auxiliaryStringArray[1] != "N/A"){
			if(auxiliaryStringArray[1].Contains("!")){
				auxiliaryStringArray[1] = auxiliaryStringArray[1].Remove(0, 1); //remove first character beciase we dont need the speaker active(!) indicator anymore
			
				dialogueCharacther_Right_Reference.renderer.material.mainTexture = (Texture2D)Resources.Load("TexturiDialog/" + auxiliaryStringArray[1] + "_Active");
			}else{
				dialogueCharacther_Right_Reference.renderer.material.mainTexture = (Texture2D)Resources.Load("TexturiDialog/" + auxiliaryStringArray[1] + "_Inactive");
			}
		}
		
	}
	
	/// <summary>
	/// Turns '_' and newlines into spaces, then inserts up to two line breaks. Example: a
	/// 100-character line whose first space from index 65 is at 70 gets "\n" inserted at 70. A line
	/// still over 135 characters gets a second break at the first space from index 115.
	/// </summary>
	private static void PrepareDialogue(string[] arg2_DialogueArray){
		//clean the dialogue text strings
		dialogueList = new List<string>(); 
		dialogueSpeakersList = new List<string>();
		
		
		for(int i = 0; i<arg2_DialogueArray.Length; i++){
			arg2_DialogueArray[i] = arg2_DialogueArray[i].Replace('_',' ');
			arg2_DialogueArray[i] = arg2_DialogueArray[i].Replace('\n', ' ');
			if(arg2_DialogueArray[i].Length > 85 && arg2_DialogueArray[i].IndexOf(' ', 65, (arg2_DialogueArray[i].Length - 1) -65) != -1){
				arg2_DialogueArray[i] = arg2_DialogueArray[i].Insert(arg2_DialogueArray[i].IndexOf(' ', 65, (arg2_DialogueArray[i].Length - 1) -65), "\n"); //insert line break at the first gap(' ')
			}
			if(arg2_DialogueArray[i].Length > 135 && arg2_DialogueArray[i].IndexOf(' ', 115, (arg2_DialogueArray[i].Length - 1) - 115) != -1){ 
				arg2_DialogueArray[i] = arg2_DialogueArray[i].Insert(arg2_DialogueArray[i].IndexOf(' ', 115, (arg2_DialogueArray[i].Length - 1) - 115), "\n");//the second line will have a bigger overlap -> first line is cleaner
			}
			dialogueList.Add(arg2_DialogueArray[i]);
		}
		//ambele array-uri au elementele dialogului.
			
		GameObject.Find("Main Camera").GetComponent<DialogueManager>().DetermineDialogueSpeakers(arg2_DialogueArray);

		// An empty dialogue throws on index 0; the catch treats that as leaving extras and loads
		// the main menu.
		try {
			DisplayDialogueLine(dialogueList[dialogueIndex], dialogueSpeakersList);//dialogue order is linear
		}catch{
			Debug.Log("ies din extras..");
			Application.LoadLevel("MainMenu");			
			OpenWorldGameManager.returningFromExtras = true;
		}
	}
	
	/// <summary>
	/// Checks for a speaker change before showing the text, so Update can slide portraits while
	/// field 2 of the line is already on screen.
	/// </summary>
	private static void DisplayDialogueLine( string arg0_DialogueLine, List<string> arg1_Speakers){	
		
		CheckForSpeakerChange(arg0_DialogueLine, arg1_Speakers);
		
		GameObject.Find("DialogueTextHolder").GetComponent<TextMesh>().text = arg0_DialogueLine.Split('#')[2];
	}
	
	/// <summary>
	/// The text arrows' colliders are always set opposite to Accept and Cancel, so only one set is
	/// clickable at a time.
	/// </summary>
	private void EnableObjectsColliders( bool arg0_value ){
		GameObject.Find("DialogueAccept").GetComponent<BoxCollider>().enabled = arg0_value;
		GameObject.Find("DialogueCancel").GetComponent<BoxCollider>().enabled = arg0_value;
		GameObject.Find("textArrowLeft").GetComponent<BoxCollider>().enabled = ! arg0_value;
		GameObject.Find("textArrowRight").GetComponent<BoxCollider>().enabled = ! arg0_value;
	}
}
