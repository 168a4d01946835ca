/*
 * Builds the pages of an in-game diary from saved entries and keeps them in step as new entries
 * arrive. Each entry is a '#'-separated string of chapter, text, picture and cut-scene link, held
 * in static state and passed to ProjectCurrentUserManager whenever a new one is added. Update
 * polls every frame: it finds the PageTurn component on the Journal object, then loads the current
 * user's saved entries once both that component and a current user exist, and clears every page
 * list when diaryListsReseted is raised. UpdateDiaryObjectInformation turns entries into parallel
 * text, image and cut-scene lists per chapter, splits long text into pages through a TextMesh and
 * WordWraper, and ends each list with an empty slot that the next rebuild strips first.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic; 

public class DiaryXMLDataManager : MonoBehaviour {

	/// <summary>
	/// Cached PageTurn from the Journal object; every page list this class reads or edits is
	/// reached through it, so nothing touches the pages until thisGotReference is true.
	/// </summary>
	private static PageTurn 					referenceDiaryComponent;

	/// <summary>
	/// Set by CustomConstructor; Update does nothing at all until it is true.
	/// </summary>
	public static bool thisInitialised;
	/// <summary>
	/// Stays false while the Journal lookup throws, so Update retries the lookup each frame.
	/// </summary>
	private static bool thisGotReference;
	/// <summary>
	/// Set once the user's saved entries have been copied in; after that Update stops calling
	/// LoadUserDiaryList.
	/// </summary>
	private static bool diaryInfoLoaded;
	/// <summary>
	/// False until the first rebuild, which processes every entry; every later rebuild processes
	/// only the last entry.
	/// </summary>
	private static bool diaryLenghtVerified;
	/// <summary>
	/// Public request flag: raising it makes the next Update, once the reference exists, empty all
	/// page lists and then lower it again.
	/// </summary>
	public static bool diaryListsReseted;
	
	/// <summary>
	/// Entries in the form chapter#text#picture#link, in the order they were added; exact
	/// duplicates are never added.
	/// </summary>
	private static List<string> currentUserDiaryList;
	
	/// <summary>
	/// The page-break marker searched for in wrapped text; as a C# literal it is 12 characters
	/// long, including both backslashes.
	/// </summary>
	private const string NewPageMarker = "\\paginanoua\\";
	
	
	/// <summary>
	/// Resets every static flag and starts an empty entry list; Start calls it, so it runs again
	/// whenever this component starts.
	/// </summary>
	public static void CustomConstructor()
	{
		thisInitialised = true;
		thisGotReference = false;
		diaryLenghtVerified = false;
		diaryListsReseted = false;
		diaryInfoLoaded = false;
		
		currentUserDiaryList = new List<string>();
	}
	
	
	
	// Use this for initialization
	void Start () {
		CustomConstructor();
	
	}
	
	// Update is called once per frame
	void Update () {
		if(thisInitialised == true)
		{
			if(thisGotReference == false)
			{
				ReferenceDiaryComponentNow();
			}
			
			if(thisGotReference == true)
			{
				if(diaryListsReseted == true)
				{
					// Only the in-memory entry list is cleared. diaryInfoLoaded stays true, so the
					// saved entries are not reloaded by this reset.
					currentUserDiaryList.Clear();
				
					GameObject.Find("Journal").GetComponent<PageTurn>().currentChapiter = 0;
					GameObject.Find("Journal").GetComponent<PageTurn>().currentPage = 0;
				
					referenceDiaryComponent.textToDisplayCap1.Clear();
					referenceDiaryComponent.textToDisplayCap2.Clear();
					referenceDiaryComponent.textToDisplayCap3.Clear();
					referenceDiaryComponent.textToDisplayCap4.Clear();
					referenceDiaryComponent.imagesToDisplayCap1.Clear();
					referenceDiaryComponent.imagesToDisplayCap2.Clear();
					referenceDiaryComponent.imagesToDisplayCap3.Clear();
					referenceDiaryComponent.imagesToDisplayCap4.Clear();
					referenceDiaryComponent.startCutSceneCap1.Clear();
					referenceDiaryComponent.startCutSceneCap2.Clear();
					referenceDiaryComponent.startCutSceneCap3.Clear();
					referenceDiaryComponent.startCutSceneCap4.Clear();
					referenceDiaryComponent.textArrayList.Clear();
					referenceDiaryComponent.imagesArrayList.Clear();
					referenceDiaryComponent.cutScenesArrayList.Clear();
					
					// Each of the 12 lists is seeded with one empty slot, because later steps
					// index [Count - 1] and append text to that last slot. They would throw or
					// have nowhere to write on an empty list.
					referenceDiaryComponent.textToDisplayCap1.Add(string.Empty);
					referenceDiaryComponent.textToDisplayCap2.Add(string.Empty);
					referenceDiaryComponent.textToDisplayCap3.Add(string.Empty);
					referenceDiaryComponent.textToDisplayCap4.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap1.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap2.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap3.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap4.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap1.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap2.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap3.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap4.Add(string.Empty);
				
					referenceDiaryComponent.UpdateDiaryPages();
					
					diaryListsReseted = false;
				}
			}
			
			
			// Retried every frame until LoadUserDiaryList finds both a current user and the
			// Journal reference.
			if(diaryInfoLoaded == false)
			{
				LoadUserDiaryList();
			}
		}
		
	}
	
	/// <summary>
	/// GameObject.Find returns null when Journal is absent, and calling GetComponent on that
	/// throws. The empty catch then leaves thisGotReference false, so Update tries again next
	/// frame.
	/// </summary>
	private void ReferenceDiaryComponentNow()
	{
		try{
			referenceDiaryComponent = GameObject.Find("Journal").GetComponent<PageTurn>();
			thisGotReference = true;
		}catch{}
	}
	
	
	/// <summary>
	/// Builds one entry string, adds it only if no identical entry exists, and sends the whole list
	/// to the profile. If the pages are already bound, they are rebuilt at once. When the level is
	/// in no chapter table, the null chapter concatenates as an empty string, so the entry starts
	/// with '#' and matches no chapter branch during the rebuild.
	/// </summary>
	internal static void SaveDiaryEntryToProfile(string arg0_CurrentLevelName, string arg1_EntryString, string arg2_EntryPicture, string arg3_EntryLink)
	{
		string DiaryCompleteStringEntry = string.Empty;
		DiaryCompleteStringEntry = DetermineCurrentChapter(arg0_CurrentLevelName) + "#" + arg1_EntryString + "#" + arg2_EntryPicture + "#" + arg3_EntryLink;
		
	 	if(currentUserDiaryList.Contains(DiaryCompleteStringEntry) == false)
		 {
			currentUserDiaryList.Add(DiaryCompleteStringEntry);
			
			ProjectCurrentUserManager.AddNewDiaryEntry(currentUserDiaryList);
			
			if(thisGotReference == true)
			{
				UpdateDiaryObjectInformation();	
			}
		 }
	}

	/// <summary>
	/// Maps a level, mini-game or cut-scene name to "Chapter1" to "Chapter4" by linear search
	/// through four tables in order. For example, "MiniGame_16" gives "Chapter1" and "C01L00" gives
	/// "Chapter3". A name found in no table returns null.
	/// </summary>
	private static string DetermineCurrentChapter(string arg0_CurrentLevelName)
	{
		string CurrentChapterString = null;
		bool linkDetermined = false;

		string[] Chapter_1 = new string[12] { "CP00L00", 
												"CP00L01",
												"CP00L01A",
												"CP00L02", 
												"CP00L03",
												"MiniGame_16", 
												"MiniGame_17", 
												"MiniGame_18", 
												"MiniGame_19",
												"CP00L00_cutscene_10",
												"CP00L00_cutscene_11",
												"CP00L00_cutscene_12"};
		
		string[] Chapter_2 = new string[16] { "C00L00_cutscene_00",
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
												"C00L00_cutscene_02"};

		string[] Chapter_3 = new string[12] { "C01L00",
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
												"C01L01_cutscene_04"};


		string[] Chapter_4 = new string[15] { "C02L00",
												"C02L00A",
												"MiniGame_11",
												"MiniGame_12", 
												"C01L02_cutscene_05", 
												"C02L01", 
												"C02L01A",
												"MiniGame_13", 
												"C02L00_cutscene_06",
												"C02L01_cutscene_07",
												"C02L02", 
												"MiniGame_14", 
												"C02L02_cutscene_08",
												"C02L02A",
												"C02L01AA"};														
		
		
		
		
		// linkDetermined makes the first matching table win; every later loop skips its
		// comparisons once a chapter is set.
		for (int index_Chapter1 = 0; index_Chapter1 < Chapter_1.Length; index_Chapter1++)
		{
			if(linkDetermined == false)
			{
				if(arg0_CurrentLevelName == Chapter_1[index_Chapter1])
				{
					CurrentChapterString = "Chapter1";
					linkDetermined = true;
					break;
				}
			}
		}
		
		for (int index_Chapter2 = 0; index_Chapter2 < Chapter_2.Length; index_Chapter2++)
		{
			if(linkDetermined == false)
			{
				if(arg0_CurrentLevelName == Chapter_2[index_Chapter2])
				{
					CurrentChapterString = "Chapter2";
					linkDetermined = true;
					break;
				}
			}
		}
		
		for (int index_Chapter3 = 0; index_Chapter3 < Chapter_3.Length; index_Chapter3++)
		{
			if(linkDetermined == false)
			{
				if(arg0_CurrentLevelName == Chapter_3[index_Chapter3])
				{
					CurrentChapterString = "Chapter3";
					linkDetermined = true;
					break;
				}
			}
		}
		
		for (int index_Chapter4 = 0; index_Chapter4 < Chapter_4.Length; index_Chapter4++)
		{
			if(linkDetermined == false)
			{
				if(arg0_CurrentLevelName == Chapter_4[index_Chapter4])
				{
					CurrentChapterString = "Chapter4";
					linkDetermined = true;
					break;
				}
			}
		}
		
		return CurrentChapterString;
	}
	
	/// <summary>
	/// Needs both a current user and the Journal reference; if either is missing it returns without
	/// setting diaryInfoLoaded, so Update calls it again next frame.
	/// </summary>
	private static void LoadUserDiaryList()
	{
		if(OpenWorldGameManager.projectUserDetail_CurrentUser != null && thisGotReference == true )
		{
			// The stored diary is copied into a new list, so entries added later go to this copy.
			// The profile receives them only through AddNewDiaryEntry.
			currentUserDiaryList = (new List<string>(OpenWorldGameManager.projectUserDetail_CurrentUser.Profile_Diary_Story));
			
			if(thisGotReference == true)
			{
				UpdateDiaryObjectInformation();	
			}
			
			diaryInfoLoaded = true;
		}
	}
	
	/// <summary>
	/// Strips the empty trailing slot that InsertRequieredNullElement appended, for each chapter,
	/// but only where text, image and cut-scene are all empty. Every list must hold at least one
	/// element, because [Count - 1] on an empty list throws.
	/// </summary>
	private static void ClearListsEndingElement()
	{
		if(	referenceDiaryComponent.textToDisplayCap1[referenceDiaryComponent.textToDisplayCap1.Count - 1] == string.Empty 
			&& referenceDiaryComponent.imagesToDisplayCap1[referenceDiaryComponent.imagesToDisplayCap1.Count - 1] == string.Empty 
			&& referenceDiaryComponent.startCutSceneCap1[referenceDiaryComponent.startCutSceneCap1.Count - 1] == string.Empty 
			)
		{
			referenceDiaryComponent.textToDisplayCap1.RemoveAt(referenceDiaryComponent.textToDisplayCap1.Count - 1);
			referenceDiaryComponent.imagesToDisplayCap1.RemoveAt(referenceDiaryComponent.imagesToDisplayCap1.Count - 1);	
			referenceDiaryComponent.startCutSceneCap1.RemoveAt(referenceDiaryComponent.startCutSceneCap1.Count - 1);
		}
		
		if(	referenceDiaryComponent.textToDisplayCap2[referenceDiaryComponent.textToDisplayCap2.Count - 1] == string.Empty 
			&& referenceDiaryComponent.imagesToDisplayCap2[referenceDiaryComponent.imagesToDisplayCap2.Count - 1] == string.Empty 
			&& referenceDiaryComponent.startCutSceneCap2[referenceDiaryComponent.startCutSceneCap2.Count - 1] == string.Empty 
			)
		{
			referenceDiaryComponent.textToDisplayCap2.RemoveAt(referenceDiaryComponent.textToDisplayCap2.Count - 1);
			referenceDiaryComponent.imagesToDisplayCap2.RemoveAt(referenceDiaryComponent.imagesToDisplayCap2.Count - 1);	
			referenceDiaryComponent.startCutSceneCap2.RemoveAt(referenceDiaryComponent.startCutSceneCap2.Count - 1);
		}
		
		if(	referenceDiaryComponent.textToDisplayCap3[referenceDiaryComponent.textToDisplayCap3.Count - 1] == string.Empty 
			&& referenceDiaryComponent.imagesToDisplayCap3[referenceDiaryComponent.imagesToDisplayCap3.Count - 1] == string.Empty 
			&& referenceDiaryComponent.startCutSceneCap3[referenceDiaryComponent.startCutSceneCap3.Count - 1] == string.Empty 
			)
		{
			referenceDiaryComponent.textToDisplayCap3.RemoveAt(referenceDiaryComponent.textToDisplayCap3.Count - 1);
			referenceDiaryComponent.imagesToDisplayCap3.RemoveAt(referenceDiaryComponent.imagesToDisplayCap3.Count - 1);	
			referenceDiaryComponent.startCutSceneCap3.RemoveAt(referenceDiaryComponent.startCutSceneCap3.Count - 1);
		}
		
		if(	referenceDiaryComponent.textToDisplayCap4[referenceDiaryComponent.textToDisplayCap4.Count - 1] == string.Empty 
			&& referenceDiaryComponent.imagesToDisplayCap4[referenceDiaryComponent.imagesToDisplayCap4.Count - 1] == string.Empty 
			&& referenceDiaryComponent.startCutSceneCap4[referenceDiaryComponent.startCutSceneCap4.Count - 1] == string.Empty 
			)
		{
			referenceDiaryComponent.textToDisplayCap4.RemoveAt(referenceDiaryComponent.textToDisplayCap4.Count - 1);
			referenceDiaryComponent.imagesToDisplayCap4.RemoveAt(referenceDiaryComponent.imagesToDisplayCap4.Count - 1);	
			referenceDiaryComponent.startCutSceneCap4.RemoveAt(referenceDiaryComponent.startCutSceneCap4.Count - 1);
		}
		
	}
	
	/// <summary>
	/// Rebuilds or extends the chapter pages from the entry list. It first strips the trailing
	/// padding slots, then appends each processed entry to its chapter, splits that chapter's last
	/// page on page markers, and pads every list again at the end.
	/// </summary>
	private static void UpdateDiaryObjectInformation()
	{
		// The strip runs only once chapter 1 has more than its single seed slot, so the reset seed
		// itself is not removed.
		if(referenceDiaryComponent.textToDisplayCap1.Count > 1)
		{
			ClearListsEndingElement();
		}
		
		int startForLoop = 0;
		
		if(diaryLenghtVerified == false)
		{
			startForLoop = 0;
			diaryLenghtVerified = true;
		}
		else
		{
			// Example: with 5 entries, the first rebuild processes indices 0 to 4. After a sixth
			// entry is saved, Count is 6 and only index 5 is processed. This works because each
			// save appends exactly one entry before calling this method.
			startForLoop = currentUserDiaryList.Count - 1;
		}
	
	
		for (int index_CurrentUserDiaryList = startForLoop; index_CurrentUserDiaryList < currentUserDiaryList.Count; index_CurrentUserDiaryList++) 
		{
			// Split never yields null parts, so the null checks below always pass. An entry with
			// fewer than three '#' separators throws when [3] is read, and a '#' inside the text
			// shifts every later field.
			string[] SubDividedText = currentUserDiaryList[index_CurrentUserDiaryList].Split('#');
			
			string arg0_ChapterToLoad = SubDividedText[0];
			string arg1_PageToLoad = string.Empty;
			string arg2_PictureToLoad = string.Empty;
			string arg3_CutSceneToLoad = string.Empty;
			
			if(SubDividedText[1] != null)
			{
				// A null result from ProcessItemDialogue appends nothing when concatenated with +=
				// below.
				arg1_PageToLoad = ProcessItemDialogue(SubDividedText[1]);
			}
			
			if(SubDividedText[2] != null)
			{
				arg2_PictureToLoad = SubDividedText[2];
			}
			
			if(SubDividedText[3] != null)
			{
				arg3_CutSceneToLoad = SubDividedText[3];
			}
			
			if(arg0_ChapterToLoad == "Chapter1")
			{			
				// Entries without a picture flow onto the current last page. A picture entry
				// starts its own page and is followed by a fresh empty page for the text that
				// comes after it.
				if(arg2_PictureToLoad == string.Empty)
				{
					referenceDiaryComponent.textToDisplayCap1[referenceDiaryComponent.textToDisplayCap1.Count - 1] += arg1_PageToLoad;
				}
				else
				{
					referenceDiaryComponent.textToDisplayCap1.Add(arg1_PageToLoad);
					referenceDiaryComponent.imagesToDisplayCap1.Add(arg2_PictureToLoad);
					referenceDiaryComponent.startCutSceneCap1.Add(arg3_CutSceneToLoad);
					referenceDiaryComponent.textToDisplayCap1.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap1.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap1.Add(string.Empty);
				}
				
				SplitLastPageIntoPages(referenceDiaryComponent.textToDisplayCap1, referenceDiaryComponent.imagesToDisplayCap1, referenceDiaryComponent.startCutSceneCap1);
			}
			else if(arg0_ChapterToLoad == "Chapter2")
			{
				// Guarantees a last slot to append to when chapter 2 has no elements.
				if(referenceDiaryComponent.textToDisplayCap2.Count < 1)
				{
					referenceDiaryComponent.textToDisplayCap2.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap2.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap2.Add(string.Empty);
				}
				
				// Once chapter 2 content arrives, chapter 1's trailing empty page is dropped, so
				// that chapter no longer ends on a blank page. The empty catch in
				// RemoveEmptyEndingElement covers an empty list.
				RemoveEmptyEndingElement(referenceDiaryComponent.textToDisplayCap1, referenceDiaryComponent.imagesToDisplayCap1, referenceDiaryComponent.startCutSceneCap1);
				
				if(arg2_PictureToLoad == string.Empty)
				{
					referenceDiaryComponent.textToDisplayCap2[referenceDiaryComponent.textToDisplayCap2.Count - 1] += arg1_PageToLoad;
				}
				else
				{
					referenceDiaryComponent.textToDisplayCap2.Add(arg1_PageToLoad);
					referenceDiaryComponent.imagesToDisplayCap2.Add(arg2_PictureToLoad);
					referenceDiaryComponent.startCutSceneCap2.Add(arg3_CutSceneToLoad);
					referenceDiaryComponent.textToDisplayCap2.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap2.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap2.Add(string.Empty);
				}
				
				SplitLastPageIntoPages(referenceDiaryComponent.textToDisplayCap2, referenceDiaryComponent.imagesToDisplayCap2, referenceDiaryComponent.startCutSceneCap2);
			}
			else if(arg0_ChapterToLoad == "Chapter3")
			{ 
				// Adds only one slot, so a list with 0 elements reaches 1 and a list with 1
				// reaches 2.
				if(referenceDiaryComponent.textToDisplayCap3.Count < 2)
				{
					referenceDiaryComponent.textToDisplayCap3.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap3.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap3.Add(string.Empty);
				}
				
				RemoveEmptyEndingElement(referenceDiaryComponent.textToDisplayCap2, referenceDiaryComponent.imagesToDisplayCap2, referenceDiaryComponent.startCutSceneCap2);
				
				if(arg2_PictureToLoad == string.Empty)
				{
					referenceDiaryComponent.textToDisplayCap3[referenceDiaryComponent.textToDisplayCap3.Count - 1] += arg1_PageToLoad;
				}
				else
				{
					AddPictureEntry(referenceDiaryComponent.textToDisplayCap3, referenceDiaryComponent.imagesToDisplayCap3, referenceDiaryComponent.startCutSceneCap3, arg1_PageToLoad, arg2_PictureToLoad, arg3_CutSceneToLoad);
				
					referenceDiaryComponent.textToDisplayCap3.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap3.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap3.Add(string.Empty);
				}
				
				SplitLastPageIntoPages(referenceDiaryComponent.textToDisplayCap3, referenceDiaryComponent.imagesToDisplayCap3, referenceDiaryComponent.startCutSceneCap3);
			}
			else if(arg0_ChapterToLoad == "Chapter4")
			{
				// Unlike the other branches, this one adds no slot first, so textToDisplayCap4
				// must already hold an element for the append below.
				RemoveEmptyEndingElement(referenceDiaryComponent.textToDisplayCap3, referenceDiaryComponent.imagesToDisplayCap3, referenceDiaryComponent.startCutSceneCap3);
				
				if(arg2_PictureToLoad == string.Empty)
				{
					referenceDiaryComponent.textToDisplayCap4[referenceDiaryComponent.textToDisplayCap4.Count - 1] += arg1_PageToLoad;
				}
				else
				{
					AddPictureEntry(referenceDiaryComponent.textToDisplayCap4, referenceDiaryComponent.imagesToDisplayCap4, referenceDiaryComponent.startCutSceneCap4, arg1_PageToLoad, arg2_PictureToLoad, arg3_CutSceneToLoad);
				
					referenceDiaryComponent.textToDisplayCap4.Add(string.Empty);
					referenceDiaryComponent.imagesToDisplayCap4.Add(string.Empty);
					referenceDiaryComponent.startCutSceneCap4.Add(string.Empty);
				}
				
				SplitLastPageIntoPages(referenceDiaryComponent.textToDisplayCap4, referenceDiaryComponent.imagesToDisplayCap4, referenceDiaryComponent.startCutSceneCap4);
			}
			
		}
		
		// Pads all 12 lists so each ends in an empty slot. The next call strips it through
		// ClearListsEndingElement before appending.
		InsertRequieredNullElement();
		
		referenceDiaryComponent.CustomConstructor();
		
		
	}
	
	/// <summary>
	/// Removes the last slot of one chapter only when text, image and cut-scene are all empty. The
	/// empty catch turns an empty list, where Count - 1 is -1, into a no-op.
	/// </summary>
	private static void RemoveEmptyEndingElement(List<string> textList, List<string> imagesList, List<string> cutScenesList)
	{
		try
		{
			if(	textList[textList.Count - 1] == string.Empty 
				&& imagesList[imagesList.Count - 1] == string.Empty 
				&& cutScenesList[cutScenesList.Count - 1] == string.Empty 
				)
			{
				textList.RemoveAt(textList.Count - 1);
				imagesList.RemoveAt(imagesList.Count - 1);
				cutScenesList.RemoveAt(cutScenesList.Count - 1);
			}
		}
		catch{}
	}
	
	/// <summary>
	/// Reuses the last slot when its text is empty and the slot before it has a picture, which is
	/// the blank page left after a picture page. Otherwise the entry is appended. Example: images
	/// "", "p", "" with a last text of "" gives an overwrite of index 2. With fewer than two
	/// images, Count - 2 throws and the catch appends instead.
	/// </summary>
	private static void AddPictureEntry(List<string> textList, List<string> imagesList, List<string> cutScenesList, string arg1_PageToLoad, string arg2_PictureToLoad, string arg3_CutSceneToLoad)
	{
		try
		{
			if(textList[textList.Count - 1] == string.Empty && imagesList[imagesList.Count - 2] != string.Empty)
			{
				textList[textList.Count - 1] = arg1_PageToLoad;
				imagesList[imagesList.Count - 1] = arg2_PictureToLoad;
				cutScenesList[cutScenesList.Count - 1] = arg3_CutSceneToLoad;
			}
			else
			{
				textList.Add(arg1_PageToLoad);
				imagesList.Add(arg2_PictureToLoad);
				cutScenesList.Add(arg3_CutSceneToLoad);
			}
		}
		catch
		{
			textList.Add(arg1_PageToLoad);
			imagesList.Add(arg2_PictureToLoad);
			cutScenesList.Add(arg3_CutSceneToLoad);
		}
	}
	
	/// <summary>
	/// Lays the chapter's last page out in the TextMesh named TextToDisplay, runs WordWraper on it,
	/// then cuts the wrapped text at each page marker. The first piece replaces the last page and
	/// keeps its picture and cut-scene. Every later piece becomes a text-only page. A PageTexture
	/// instance exists only for the length of the call.
	/// </summary>
	private static void SplitLastPageIntoPages(List<string> textList, List<string> imagesList, List<string> cutScenesList)
	{
		string firstPageText = string.Empty;
		string remainingText = string.Empty;
		
		GameObject pageTexture = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PageTexture"));
		Transform textToDisplay = GameObject.Find("TextToDisplay").transform;
		
		textToDisplay.gameObject.AddComponent<WordWraper>().textObject = textToDisplay.GetComponent<TextMesh>();
		// The wrapped text, not the original, is what gets stored back into the list.
		textToDisplay.GetComponent<TextMesh>().text = textList[textList.Count - 1];
		textToDisplay.gameObject.GetComponent<WordWraper>().preFormat = true;
		textToDisplay.gameObject.GetComponent<WordWraper>().StartThis();
		
		int pageBreakIndex = PageBreakIndex(textToDisplay.GetComponent<TextMesh>().text);
		bool pageWasAdded = false;
		
		while(pageBreakIndex != -1)
		{
			string currentText = textToDisplay.GetComponent<TextMesh>().text;
			// Example: for "abc" followed by the marker and "def", the marker is at 3 and
			// pageBreakIndex is 3 + 12 = 15. That gives a remaining text of "def" and a first page
			// of Substring(0, 15 - 12), which is "abc".
			remainingText = currentText.Substring(pageBreakIndex, currentText.Length - pageBreakIndex);
			firstPageText = currentText.Substring(0, pageBreakIndex - NewPageMarker.Length);
			
			if(pageWasAdded == true)
			{
				textList.Add(firstPageText);
				imagesList.Add(string.Empty);
				cutScenesList.Add(string.Empty);
			}
			else
			{
				textList[textList.Count - 1] = firstPageText;
			}
			
			// The remainder is wrapped again before the next search, so further markers are found
			// in its wrapped form.
			textToDisplay.GetComponent<TextMesh>().text = remainingText;
			textToDisplay.gameObject.GetComponent<WordWraper>().preFormat = true;
			textToDisplay.gameObject.GetComponent<WordWraper>().StartThis();
			
			pageBreakIndex = PageBreakIndex(textToDisplay.GetComponent<TextMesh>().text);
			pageWasAdded = true;
		}
		
		// An empty leftover adds no page. If nothing was split and the text is empty, the last
		// page is left as it was.
		if(textToDisplay.GetComponent<TextMesh>().text != string.Empty)
		{
			if(pageWasAdded == false)
			{
				textList[textList.Count - 1] = textToDisplay.GetComponent<TextMesh>().text;
			}
			else
			{
				textList.Add(textToDisplay.GetComponent<TextMesh>().text);
				imagesList.Add(string.Empty);
				cutScenesList.Add(string.Empty);
			}
		}
		
		UnityEngine.Object.Destroy(pageTexture);
	}
	
	/// <summary>
	/// Returns -1 when there is no marker. Otherwise it returns the index just past the marker,
	/// which is where the next page's text begins.
	/// </summary>
	private static int PageBreakIndex(string text)
	{
		int markerIndex = text.IndexOf(NewPageMarker);
		
		if(markerIndex == -1)
		{
			return markerIndex;
		}
		
		return markerIndex + NewPageMarker.Length;
	}

	/// <summary>
	/// Public; appends one empty slot to each chapter's text, image and cut-scene list, so the
	/// three lists of a chapter grow together.
	/// </summary>
	public static void InsertRequieredNullElement()
	{
		referenceDiaryComponent.textToDisplayCap1.Add(string.Empty);
		referenceDiaryComponent.textToDisplayCap2.Add(string.Empty);
		referenceDiaryComponent.textToDisplayCap3.Add(string.Empty);
		referenceDiaryComponent.textToDisplayCap4.Add(string.Empty);
		
		referenceDiaryComponent.imagesToDisplayCap1.Add(string.Empty);
		referenceDiaryComponent.imagesToDisplayCap2.Add(string.Empty);
		referenceDiaryComponent.imagesToDisplayCap3.Add(string.Empty);
		referenceDiaryComponent.imagesToDisplayCap4.Add(string.Empty);
		
		referenceDiaryComponent.startCutSceneCap1.Add(string.Empty);
		referenceDiaryComponent.startCutSceneCap2.Add(string.Empty);
		referenceDiaryComponent.startCutSceneCap3.Add(string.Empty);
		referenceDiaryComponent.startCutSceneCap4.Add(string.Empty);
	}
	
	/// <summary>
	/// Turns a stored text field into display text. A key containing ProjectCustomDialogues, split
	/// on '%', selects custom dialogues by level name [1] and status [2], skipping any whose first
	/// line is "N/A". A key starting with C and containing C0 or CP0 selects hidden objects by
	/// level [0] and GUI name [1]. Any other text passes through unchanged, and null stays null.
	/// </summary>
	private static string ProcessItemDialogue(string arg0_String)
	{
		string processedText = null;
		
		if(arg0_String != null)
		{
			processedText = arg0_String;
			
			if(processedText != null && processedText.Contains("ProjectCustomDialogues"))
			{
				List<ProjectCustomDialogues_Template> customDialogues = ProjectCurrentUserManager.LoadProjectCustomDialogues("ProjectCustomDialogues");
				string[] dialogueKey = processedText.Split('%');
				// A key that matches no dialogue therefore yields null rather than the key text.
				processedText = null;
				
				for (int index_Dialogue = 0; index_Dialogue < customDialogues.Count; index_Dialogue++)
				{
					if(customDialogues[index_Dialogue].LevelName == dialogueKey[1] 
						&& customDialogues[index_Dialogue].LevelStatus == dialogueKey[2] 
						&& customDialogues[index_Dialogue].ENGGamePlayStoryDialog[0] != "N/A")
					{
						for (int index_Line = 0; index_Line < customDialogues[index_Dialogue].ENGGamePlayStoryDialog.Length; index_Line++)
						{
							string[] dialogueLine = customDialogues[index_Dialogue].ENGGamePlayStoryDialog[index_Line].Split('#');
							
							if(processedText == null)
							{
								// Each dialogue line is '#'-separated, and only its third field is
								// kept. Example: "a#b#Hello" adds "Hello \n".
								processedText = dialogueLine[2] + " \n";
							}
							else
							{
								processedText = processedText + dialogueLine[2] + " \n";
							}
						}
					}
				}
			}
			
			if(processedText != null && processedText.StartsWith("C"))
			{
				if(processedText.Contains("C0") || processedText.Contains("CP0"))
				{
					// Example: "C01L00%Lamp" loads the objects of level C01L00 and collects the
					// dialogue of the object whose ENGGuiName is Lamp; no match gives null.
					string[] itemKey = processedText.Split('%');
					processedText = null;
					
					List<HiddenObjectLevel_Template> levelObjects = ProjectCurrentUserManager.LoadCurrentHiddenLevelObjectPropreties(itemKey[0]).HiddenObjectLevel_Templates;
					
					for (int index_Object = 0; index_Object < levelObjects.Count; index_Object++)
					{
						if(levelObjects[index_Object].ENGGuiName == itemKey[1])
						{
							for (int index_Line = 0; index_Line < levelObjects[index_Object].ENGGamePlayStoryDialog.Length; index_Line++)
							{
								string[] dialogueLine = levelObjects[index_Object].ENGGamePlayStoryDialog[index_Line].Split('#');
								
								if(processedText == null)
								{
									processedText = dialogueLine[2] + " \n";
								}
								else
								{
									processedText = processedText + dialogueLine[2] + " \n";
								}
							}
						}
					}
				}
			}
		}
		
		return processedText;
	}
	
	
	
}
