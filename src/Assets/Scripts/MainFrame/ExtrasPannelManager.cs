using UnityEngine;
using System.Collections.Generic;

public class ExtrasPannelManager : MonoBehaviour {

	List<GameObject> ExtrasMenuObjectsArray;
	List<GameObject> MinigamesMenuObjectsArray;
	List<GameObject> ConceptsMenuObjectsArray;
	List<GameObject> BigConceptsObjectArray;
	List<string> minigamesNamesList;


	public string minigamesButtonText;
	public string diaryButtonText;
	public string conceptsButtonText;
	public string minigamesPlayButton;

	Color extrasAlphaModifier;
	Color submenuAlphaModifier;
	Color bigConceptsAlphaModifier;

	public bool extrasFadeIn;
	bool extrasFadeout;
	bool submenuFadeIn;
	bool submenuFadeOut;
	bool bigFadeIn;
	bool bigFadeOut;

	int currentSubmenu;
	int currentConcept;
	int currentMinigame;
	int maxMinigamesNumber;
	int maxConceptsNumber;
	public int unlockedMinigame;
	public bool gameCompleted;

	int timer;
	
	bool minigamesButtonWasClicked;
	bool conceptsButtonWasClicked;
	public bool extrasButtonWasClicked;

	string UP;
	
    public void ExtrasCustomConstructor(string userProgress, bool gameFinished)
    {
       
		UP = userProgress;

		// Very very bad. very HARD CODED!    But I am in a hurry.
		
		string[] progressStringsArray = new string[] { "CP00L00_cutscene_10",
		"CP00L00",	
		"MiniGame_16",
		"MiniGame_17",
		"CP00L00_cutscene_11",
		"CP00L01",	
		"CP00L01A",
		"MiniGame_18",
		"CP00L02",
		"MiniGame_19",	
		"CP00L03",	
		"MiniGame_20",
		"CP00L00_cutscene_12",	
		"C00L00_cutscene_00",	
		"C00L00",	
		"C00L00A",
		"MiniGame_01",
		"MiniGame_02",	
		"C00L01",	
		"C00L01A",
		"C00L01B",
		"MiniGame_03",
		"MiniGame_04",	
		"C00L00_cutscene_01",	
		"C00L02",	
		"C00L02A",
		"MiniGame_05",
		"MiniGame_06",	
		"C00L00_cutscene_02",	
		"C01L00",
		"C01L00A",
		"MiniGame_07",
		"MiniGame_08",
		"C01L00_cutscene_03",	
		"C01L01",	
		"C01L01A",
		"MiniGame_09",	
		"C01L02",	
		"C01L02A",
		"MiniGame_10",
		"C01L01_cutscene_04",	
		"C02L00",	
		"C02L00A",
		"MiniGame_11",	
		"MiniGame_12",
		"C01L02_cutscene_05",	
		"C02L01",	
		"C02L01A",
		"C02L01AA",
		"MiniGame_13",	
		"MiniGame_15",
		"C02L00_cutscene_06",
		"C02L01_cutscene_07",	
		"C02L02",
		"C02L02A",
		"MiniGame_14",
		"C02L02_cutscene_08"};

		int currentLevelIndex =0;
		unlockedMinigame = 0;

		// Get the index of the current position
		for(int i = progressStringsArray.Length-1; i > 0; i--){
			if(progressStringsArray[i] == userProgress)
				{
				currentLevelIndex = i;
				break;
			    }
		}

		// Array has been constructed in order, just need to know where to look for the
		// number of unlocked ones.
		for(int i = currentLevelIndex; i> 0; i--){
			// Only progress entries with a preview in minigamesNamesList count, so "MiniGame_16"
			// becomes "Minigame_16_preview". At "C00L00" (index 14), indexes 14 down to 1 hold
			// MiniGame_16 to 20, so unlockedMinigame is 5. MiniGame_03, 07, 10, 12 and 14 have no
			// preview and never count.
			if(minigamesNamesList.Contains(progressStringsArray[i].Replace("MiniGame", "Minigame") + "_preview"))
				unlockedMinigame++;
		}
		if(gameFinished)
			unlockedMinigame = 19;

		gameCompleted = gameFinished;
	
	}
	// Use this for initialization
	void Start () {
		ExtrasMenuObjectsArray = new List<GameObject>();
		MinigamesMenuObjectsArray = new List<GameObject>();
		ConceptsMenuObjectsArray = new List<GameObject>();
		BigConceptsObjectArray = new List<GameObject>();
		// The order here must follow the order of the minigames in the progress array in
		// ExtrasCustomConstructor, because an unlocked count of N opens the first N entries of
		// this list. The list must also exist before ExtrasCustomConstructor runs, so that method
		// depends on Start having run.
		minigamesNamesList = new List<string>(){"Minigame_16_preview",	
		"Minigame_17_preview",	
		"Minigame_18_preview",	
		"Minigame_19_preview",	
		"Minigame_20_preview",	
		"Minigame_01_preview",	
		"Minigame_02_preview",	
		"Minigame_04_preview",	
		"Minigame_05_preview",	
		"Minigame_06_preview",	
		"Minigame_08_preview",
		"Minigame_09_preview",	
		"Minigame_11_preview",	
		"Minigame_13_preview",	
		"Minigame_15_preview"};
		OnSet3DText();

		OnPopulateArrays();
		
		// Color is a struct, so this copies the material colour. Changing alpha here affects
		// nothing until OnApplyAlpha assigns it.
		extrasAlphaModifier = GameObject.Find("Extras_Menu_Holder").renderer.material.color;
		extrasAlphaModifier.a =0;	

		submenuAlphaModifier = GameObject.Find("Minigames_Holder").renderer.material.color;
		submenuAlphaModifier.a =0;	

		bigConceptsAlphaModifier = GameObject.Find("Big_Paper").renderer.material.color;
		bigConceptsAlphaModifier.a =0;	

		OnApplyAlpha();
		extrasFadeIn = false;
		extrasFadeout = false;
		timer =0;
		currentSubmenu =0;
		currentConcept = 1;
		currentMinigame = 0;
		maxConceptsNumber = 12;
		// 14 is the last index of the 15-entry minigamesNamesList, and 12 is the highest concept
		// texture number. Both must change together with the list and the Concept_ textures.
		maxMinigamesNumber = 14;
	}

	void OnSet3DText()
	{
		minigamesButtonText = "Minigames";
		diaryButtonText = "Diary";
		conceptsButtonText = "Concepts";
		minigamesPlayButton = "Play";

		GameObject.Find("Minigame_Text_Message").GetComponent<TextMesh>().text = minigamesButtonText;
		GameObject.Find("Diary_Text_Message").GetComponent<TextMesh>().text = diaryButtonText;
		GameObject.Find("Concept_Text_Message").GetComponent<TextMesh>().text = conceptsButtonText;
		GameObject.Find("TextMessagePalyMinigame").GetComponent<TextMesh>().text = minigamesPlayButton;
	}

	public void OnPopulateArrays()
	{
		// FindObjectsOfType returns only active objects, so anything inactive at Start never joins
		// a list and never fades. Sorting depends on substring matches against the names.
		Object[] objectsArray = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		foreach(GameObject currentObj in objectsArray)
		{
			if(currentObj.name.Contains("Minigames_"))
			{
				MinigamesMenuObjectsArray.Add(currentObj);
			}

			if(currentObj.name.Contains("Concepts_"))
			{
				ConceptsMenuObjectsArray.Add(currentObj);
			}

			// The two submenu holders also contain "Extras_" and are excluded so that they do not
			// take the extras alpha.
			if(currentObj.name.Contains("Extras_")&&currentObj.name != "Submenu_Extras_Concepts"&& currentObj.name != "Submenu_Extras_Minigames")
			{
				ExtrasMenuObjectsArray.Add(currentObj);
			}

			// An object matching several patterns lands in several lists. OnApplyAlpha assigns the
			// Big_ list last, so its alpha wins.
			if(currentObj.name.Contains("Big_"))
			{
				BigConceptsObjectArray.Add(currentObj);
			}
			
		}
	}

	bool IsMinigameUnlocked(int limit, int index)
	{
		if(index <= limit+1)
			return true;
		return false;
	}
	// Update is called once per frame
	void Update () {
		
		if(conceptsButtonWasClicked)
		{
			if(gameCompleted)
			{
			GameObject.Find("Big_Paper").renderer.material.mainTexture = Resources.Load("Concept_"+currentConcept) as Texture2D;
			GameObject.Find("Concepts_Paper").renderer.material.mainTexture = Resources.Load("Concept_"+currentConcept) as Texture2D;
		    }
			else
			{
				// Until the game is finished, currentConcept is ignored and the same texture is
				// shown for every concept.
				GameObject.Find("Concepts_Paper").renderer.material.mainTexture = Resources.Load("Concept_0") as Texture2D;
			}
		}
		if(minigamesButtonWasClicked)
		{
			// Indexes at or above the unlocked count show the Minigame_00_preview texture instead
			// of their own preview.
			if(currentMinigame < unlockedMinigame)
				GameObject.Find("Minigames_Paper").renderer.material.mainTexture = Resources.Load(minigamesNamesList[currentMinigame]) as Texture2D;
			else
				GameObject.Find("Minigames_Paper").renderer.material.mainTexture = Resources.Load("Minigame_00_preview") as Texture2D; 
		}
		// All six fades share this counter. The first fade that steps resets it to 0, so any other
		// fade active in the same frame skips its step.
		timer++;
		OnApplyTextures();
		if(extrasFadeIn)
		{
			OnFadeInExtras();
		}

		if(extrasFadeout)
		{
			OnFadeOutExtras();
		}

		if(submenuFadeIn)
		{
			OnFadeInSubmenu();
		}

		if(submenuFadeOut)
		{
			OnFadeOutSubmenu();
		}

		if(bigFadeIn)
		{
			OnFadeInBig();
		}
		
		if(bigFadeOut)
		{
			OnFadeoutBig();
		}
	}

	void OnFadeInExtras()
	{
		// The first extras menu is placed every frame of the fade-in, not only once.
		GameObject.Find("FirstExtrasMenu").transform.position = new Vector3(0,0,1);
		// timer is incremented in Update before this runs, so after a reset it reads 1 and then 2.
		// An alpha step therefore happens every second frame. At 60 fps each step is about 3.5 *
		// 0.0167 = 0.058, so a fade-in takes roughly 17 steps, or about 35 frames.
		if(timer > 1f)
		{
			extrasAlphaModifier.a +=3.5f * Time.deltaTime;
			OnApplyAlpha();
			timer = 0;
		}

		if(extrasAlphaModifier.a > 1f)
		{
			extrasFadeIn = false;
		}

	}

	void OnFadeOutExtras(){
		if(timer > 1f)
		{
			extrasAlphaModifier.a -=4f * Time.deltaTime;
			OnApplyAlpha();
			timer = 0;
		}
		
		// Fade-outs stop below 0.1 without forcing alpha to 0. Moving the holder to z 21 is what
		// takes it out of the way.
		if(extrasAlphaModifier.a < 0.1f)
		{
			GameObject.Find("FirstExtrasMenu").transform.position = new Vector3(GameObject.Find("FirstExtrasMenu").transform.position.x,GameObject.Find("FirstExtrasMenu").transform.position.y,21f);
			extrasFadeout = false;
		}
	}
	///
	/// ONLY SUBMENU
	///

	void OnFadeOutSubmenu()
	{
		if(timer > 1f)
		{
			submenuAlphaModifier.a -=4f * Time.deltaTime;
			OnApplyAlpha();
			timer = 0;
		}
		
		if(submenuAlphaModifier.a < 0.1f)
		{
			if(currentSubmenu ==2)
				extrasFadeIn = true;
			// Closing a submenu always resets the concept back to the first one.
			currentConcept = 1;
			GameObject.Find("Submenu_Extras_Minigames").transform.position = new Vector3(GameObject.Find("Submenu_Extras_Minigames").transform.position.x,GameObject.Find("Submenu_Extras_Minigames").transform.position.y,21f);
			GameObject.Find("Submenu_Extras_Concepts").transform.position = new Vector3(GameObject.Find("Submenu_Extras_Concepts").transform.position.x,GameObject.Find("Submenu_Extras_Concepts").transform.position.y,21f);
			submenuFadeOut = false;
		}
	}

	void OnFadeInSubmenu()
	{
		// Zeroing the extras alpha takes the extras buttons out of the "> 1f" gate while a submenu
		// is shown. The new value only reaches the materials at the next OnApplyAlpha.
		extrasAlphaModifier.a =0f;

		if(currentSubmenu == 1)
		{
			GameObject.Find("Submenu_Extras_Minigames").transform.position = new Vector3(-0f,0,0);
		}

		if(currentSubmenu == 2)
		{
			GameObject.Find("Submenu_Extras_Concepts").transform.position = new Vector3(-0f,0,0);
		}
		if(timer > 1f)
		{
			submenuAlphaModifier.a +=3.5f * Time.deltaTime;
			OnApplyAlpha();
			timer = 0;
		}
		
		if(submenuAlphaModifier.a > 1f)
		{
			
			submenuFadeIn = false;
		}
	}

	///
	///  BIG CONCEPTS STUFF
	///
	void OnFadeInBig()
	{
		GameObject.Find("Submenu_Big").transform.position = new Vector3(0,0,-1);
		if(timer > 1f)
		{
			bigConceptsAlphaModifier.a +=3.5f * Time.deltaTime;
			OnApplyAlpha();
			timer = 0;
		}
		
		if(bigConceptsAlphaModifier.a > 1f)
		{
			bigFadeIn = false;
		}
	}
	
	void OnFadeoutBig()
	{

		if(timer > 1f)
		{
			bigConceptsAlphaModifier.a -=4f * Time.deltaTime;
			OnApplyAlpha();
			timer = 0;
		}
		
		if(bigConceptsAlphaModifier.a < 0.1f)
		{
			GameObject.Find("Submenu_Big").transform.position = new Vector3(GameObject.Find("Submenu_Big").transform.position.x,GameObject.Find("Submenu_Big").transform.position.y,21f);
			bigFadeOut = false;
		}
	}
	
	/////////////////////
	
	public void OnApplyAlpha()
	{
		// Any exception, such as a missing object or renderer, ends the remaining colour
		// assignments silently for this call.
		try{
		for(int i =0; i < ExtrasMenuObjectsArray.Count; i ++)
		{
			ExtrasMenuObjectsArray[i].renderer.material.color = extrasAlphaModifier;
		}
		
		for (int j = 0; j < MinigamesMenuObjectsArray.Count; j++) {
			MinigamesMenuObjectsArray [j].renderer.material.color = submenuAlphaModifier;
		}
		for (int k = 0; k < ConceptsMenuObjectsArray.Count; k++) {
			ConceptsMenuObjectsArray [k].renderer.material.color = submenuAlphaModifier;
		}

		for (int j = 0; j < BigConceptsObjectArray.Count; j++) {
			BigConceptsObjectArray [j].renderer.material.color = bigConceptsAlphaModifier;
		}
		

		GameObject.Find("Minigame_Text_Message").renderer.material.color = extrasAlphaModifier;
		GameObject.Find("Diary_Text_Message").renderer.material.color = extrasAlphaModifier;
		GameObject.Find("Concept_Text_Message").renderer.material.color = extrasAlphaModifier;
		GameObject.Find("TextMessagePalyMinigame").renderer.material.color = submenuAlphaModifier;

		}
		catch
		{

		}
	}

	void OnApplyTextures()
	{
		RaycastHit hit;
		Ray  ray = Camera.main.ScreenPointToRay(Input.mousePosition);


		// All hover and click handling sits under this hit test. When the ray hits nothing,
		// buttons keep whatever texture they had last.
		if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.gameObject.name.Contains("Button_MM_Extras") && Input.GetMouseButtonDown(0))
			   {
					// Each opening of the extras menu recomputes the unlocked count from the
					// current user and starts browsing at the first minigame.
					ExtrasCustomConstructor(OpenWorldGameManager.projectUserDetail_CurrentUser.CurrentLocation ,OpenWorldGameManager.projectUserDetail_CurrentUser.GameFinished);
					currentMinigame =0;
					extrasFadeIn =true;
					OnApplyAlpha();
				}
				if(hit.transform.gameObject.name.Contains("Concepts_Paper"))
				{
					// The enlarged concept view opens only after the game is finished. Before
					// that, the small paper shows Concept_0 only.
					if(Input.GetMouseButtonDown(0)&& gameCompleted)
						bigFadeIn = true;
				}

			if(extrasAlphaModifier.a > 1f)
				{
				if(hit.transform.gameObject.name.Contains("Extras_Menu_Concepts"))
				{
					GameObject.Find("Extras_Menu_Concepts").renderer.material.mainTexture = Resources.Load("__0022_InGame-Menu-Button-Hover_") as Texture2D;
					if(Input.GetMouseButtonDown(0))
					{
						// The close button's collider is enabled only while the submenu is open,
						// so the ray cannot hit it otherwise.
						GameObject.Find("Concepts_Close_Button").collider.enabled = true;
						conceptsButtonWasClicked = true;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Extras_Menu_Concepts").renderer.material.mainTexture = Resources.Load("__0023_InGame-Menu-Button-On_") as Texture2D;
						OnConceptsSubmenu();
					}
				}
				else
				{
					GameObject.Find("Extras_Menu_Concepts").renderer.material.mainTexture = Resources.Load("__0021_InGame-Menu-Button-Off_") as Texture2D;
				}

				if(hit.transform.gameObject.name.Contains("Extras_Menu_Diary"))
				{
					GameObject.Find("Extras_Menu_Diary").renderer.material.mainTexture = Resources.Load("__0022_InGame-Menu-Button-Hover_") as Texture2D;
					if(Input.GetMouseButtonDown(0))
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Extras_Menu_Diary").renderer.material.mainTexture = Resources.Load("__0023_InGame-Menu-Button-On_") as Texture2D;
						OnDiarySubmenu();
					}
				}
				else
				{
					GameObject.Find("Extras_Menu_Diary").renderer.material.mainTexture = Resources.Load("__0021_InGame-Menu-Button-Off_") as Texture2D;
				}

				if(hit.transform.gameObject.name.Contains("Extras_Menu_Minigames"))
				{
					GameObject.Find("Extras_Menu_Minigames").renderer.material.mainTexture = Resources.Load("__0022_InGame-Menu-Button-Hover_") as Texture2D;
					if(Input.GetMouseButtonDown(0))
					{
						GameObject.Find("Minigames_Close_Button").collider.enabled = true;
						minigamesButtonWasClicked =true;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Extras_Menu_Minigames").renderer.material.mainTexture = Resources.Load("__0023_InGame-Menu-Button-On_") as Texture2D;
						OnMinigamesSubmenu();
					}
				}
				else
				{
					GameObject.Find("Extras_Menu_Minigames").renderer.material.mainTexture = Resources.Load("__0021_InGame-Menu-Button-Off_") as Texture2D;
				}

				if(hit.transform.gameObject.name.Contains("Extras_Menu_Close"))
				{
					GameObject.Find("Extras_Menu_Close").renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;
					 if(Input.GetMouseButtonDown(0))
		             {
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						// Setting alpha to exactly 1 makes the "> 1f" gate false at once, so the
						// extras buttons stop reacting during the fade-out.
						extrasAlphaModifier.a =1f;
						extrasFadeout = true;
						GameObject.Find("Extras_Menu_Close").renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;
					 }
				}
				else
				{
					GameObject.Find("Extras_Menu_Close").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
				}
				}

				if(hit.transform.gameObject.name.Contains("Minigames_Close_Button"))
				{
					GameObject.Find("Minigames_Close_Button").renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;
					if(Input.GetMouseButtonDown(0))
					{
						minigamesButtonWasClicked =false;
						GameObject.Find("Minigames_Close_Button").collider.enabled = false;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Minigames_Close_Button").renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;
						submenuFadeOut = true;
						extrasFadeIn = true;
					}
				}
				else
				{
					GameObject.Find("Minigames_Close_Button").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
				}

				if(hit.transform.gameObject.name.Contains("Minigames_Prev_Button"))
				{
					GameObject.Find("Minigames_Prev_Button").renderer.material.mainTexture = Resources.Load("__0005_Extras-L-Arrow-Hover") as Texture2D;
					if(Input.GetMouseButtonDown(0))
		             {
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Minigames_Prev_Button").renderer.material.mainTexture = Resources.Load("__0004_Extras-L-Arrow-On") as Texture2D;
						// The index wraps between 0 and maxMinigamesNumber in both directions.
						if(currentMinigame >0)
						   currentMinigame--;
						else
							currentMinigame = maxMinigamesNumber; 
					 }
				}
				else
				{
					GameObject.Find("Minigames_Prev_Button").renderer.material.mainTexture = Resources.Load("__0006_Extras-L-Arrow-Off") as Texture2D;
				}

				if(hit.transform.gameObject.name.Contains("Minigames_Next_Button"))
				{
					GameObject.Find("Minigames_Next_Button").renderer.material.mainTexture = Resources.Load("__0002_Extras-R-Arrow-Hover") as Texture2D;
					if(Input.GetMouseButtonDown(0))
		             {
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Minigames_Next_Button").renderer.material.mainTexture = Resources.Load("__0001_Extras-R-Arrow-On") as Texture2D;
						if(currentMinigame <maxMinigamesNumber)
						   currentMinigame++;
						else
							currentMinigame = 0;
					 }
				}
				else
				{
					GameObject.Find("Minigames_Next_Button").renderer.material.mainTexture = Resources.Load("__0003_Extras-R-Arrow-Off") as Texture2D;
				}


				if(hit.transform.gameObject.name.Contains("Minigames_Play"))
				{
					GameObject.Find("Minigames_Play").renderer.material.mainTexture = Resources.Load("__0010_New-Profile-Hover") as Texture2D;
					if(Input.GetMouseButtonDown(0))
		             {
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Minigames_Play").renderer.material.mainTexture = Resources.Load("__0009_New-Profile-On") as Texture2D;

						// Clicking Play on a locked minigame only plays the click sound.
						if(currentMinigame < unlockedMinigame)
						{
							submenuFadeOut = true;
							extrasAlphaModifier.a = 0;
							print("PLAY MINIGAME ->"+minigamesNamesList[currentMinigame].Split('_')[0]+"_"+minigamesNamesList[currentMinigame].Split('_')[1]);
							GameObject.Find("Main Camera").GetComponent<SoundManager>().DestroyAllSounds();
							// The scene name comes from the number part of the preview name. For
							// example, "Minigame_09_preview" splits to "09" and loads
							// "MiniGame_09". The flags below are still set because
							// Application.LoadLevel switches scenes after the current frame.
							Application.LoadLevel("MiniGame_"+minigamesNamesList[currentMinigame].Split('_')[1]);

							OpenWorldGameManager.extrasLevelLoaded = true;
							GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras = true;

						}
					 }
				}
				else
				{
					GameObject.Find("Minigames_Play").renderer.material.mainTexture = Resources.Load("__0011_New-Profile-Off") as Texture2D;
				}

				//
				///CONCEPTS
				///

				if(hit.transform.gameObject.name.Contains("Concepts_Close_Button"))
					{
						GameObject.Find("Concepts_Close_Button").renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;
						if(Input.GetMouseButtonDown(0))
						{
						GameObject.Find("Concepts_Close_Button").collider.enabled = false;
						conceptsButtonWasClicked = false;
						// Disabling these colliders keeps the hidden concepts controls from
						// catching the ray after the submenu closes.
						GameObject.Find("Concepts_Paper").collider.enabled = false;
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Concepts_Close_Button").renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;
						submenuFadeOut = true;
						currentSubmenu =0;
						extrasFadeIn = true;
						}
					}
					else
					{
						GameObject.Find("Concepts_Close_Button").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
					}

					if(hit.transform.gameObject.name.Contains("Concepts_Prev_Button"))
					{
						GameObject.Find("Concepts_Prev_Button").renderer.material.mainTexture = Resources.Load("__0005_Extras-L-Arrow-Hover") as Texture2D;
						if(Input.GetMouseButtonDown(0))
			             {
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
							GameObject.Find("Concepts_Prev_Button").renderer.material.mainTexture = Resources.Load("__0004_Extras-L-Arrow-On") as Texture2D;
							// Concepts run from 1 to maxConceptsNumber, matching the Concept_1 to
							// Concept_12 textures, and wrap at both ends.
							if(currentConcept >1)
							   currentConcept--;
							else
								currentConcept = maxConceptsNumber; 
						 }
					}
					else
					{
						GameObject.Find("Concepts_Prev_Button").renderer.material.mainTexture = Resources.Load("__0006_Extras-L-Arrow-Off") as Texture2D;
					}
					
					if(hit.transform.gameObject.name.Contains("Concepts_Next_Button"))
					{
						GameObject.Find("Concepts_Next_Button").renderer.material.mainTexture = Resources.Load("__0002_Extras-R-Arrow-Hover") as Texture2D;
						if(Input.GetMouseButtonDown(0))
			             {
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
							GameObject.Find("Concepts_Next_Button").renderer.material.mainTexture = Resources.Load("__0001_Extras-R-Arrow-On") as Texture2D;
							if(currentConcept < maxConceptsNumber)
							   currentConcept++;
							else
								currentConcept = 1;
						 }
					}
					else
					{
						GameObject.Find("Concepts_Next_Button").renderer.material.mainTexture = Resources.Load("__0003_Extras-R-Arrow-Off") as Texture2D;
					}

				//
				///BIG_CONCEPTS CONTROLS
				///
					if(hit.transform.gameObject.name.Contains("Big_Prev"))
					{
						GameObject.Find("Big_Prev").renderer.material.mainTexture = Resources.Load("__0005_Extras-L-Arrow-Hover") as Texture2D;
						if(Input.GetMouseButtonDown(0))
			             {
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
							GameObject.Find("Big_Prev").renderer.material.mainTexture = Resources.Load("__0004_Extras-L-Arrow-On") as Texture2D;
							// The enlarged view and the small paper share currentConcept, so
							// paging in either one moves both.
							if(currentConcept >1)
							   currentConcept--;
							else
								currentConcept = maxConceptsNumber; 
						 }
					}
					else
					{
						GameObject.Find("Big_Prev").renderer.material.mainTexture = Resources.Load("__0006_Extras-L-Arrow-Off") as Texture2D;
					}
					
					if(hit.transform.gameObject.name.Contains("Big_Next"))
					{
						GameObject.Find("Big_Next").renderer.material.mainTexture = Resources.Load("__0002_Extras-R-Arrow-Hover") as Texture2D;
						if(Input.GetMouseButtonDown(0))
			             {
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
							GameObject.Find("Big_Next").renderer.material.mainTexture = Resources.Load("__0001_Extras-R-Arrow-On") as Texture2D;
							if(currentConcept < maxConceptsNumber)
							   currentConcept++;
							else
								currentConcept = 1;
						 }
					}
					else
					{
						GameObject.Find("Big_Next").renderer.material.mainTexture = Resources.Load("__0003_Extras-R-Arrow-Off") as Texture2D;
					}

				if(hit.transform.gameObject.name.Contains("Big_Close"))
				{
					GameObject.Find("Big_Close").renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;
					if(Input.GetMouseButtonDown(0))
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1f,false);
						GameObject.Find("Big_Close").renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;
						bigFadeOut = true;
					}
				}
				else
				{
					GameObject.Find("Big_Close").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
				}
			}
	}

	void OnMinigamesSubmenu()
	{
		// The concepts submenu is pushed to z 50 so it does not overlap the minigames submenu. The
		// first extras menu goes to z 21 in the same step.
		GameObject.Find("Submenu_Extras_Concepts").transform.position = new Vector3(0,0,50);
		submenuFadeIn = true;
		GameObject.Find("Submenu_Extras_Minigames").transform.position = new Vector3(0,0,0);
		GameObject.Find("FirstExtrasMenu").transform.position = new Vector3(GameObject.Find("FirstExtrasMenu").transform.position.x,GameObject.Find("FirstExtrasMenu").transform.position.y,21f);
	}
	void OnDiarySubmenu()
	{
		print ("DIARY ");
		extrasFadeout = true;
		TestDiaryClickMeScript script = GameObject.Find("Book").GetComponent<TestDiaryClickMeScript>();
		script.OpenBook();
		script.startFromExtras =true;
	}

	void OnConceptsSubmenu()
	{
		submenuFadeIn = true;
		GameObject.Find("Submenu_Extras_Concepts").transform.position = new Vector3(0,0,0);
		GameObject.Find("Concepts_Paper").collider.enabled = true;
		GameObject.Find("FirstExtrasMenu").transform.position = new Vector3(GameObject.Find("FirstExtrasMenu").transform.position.x,GameObject.Find("FirstExtrasMenu").transform.position.y,21f);
	}
}
