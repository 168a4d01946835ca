/*
 * Picks which hidden-object items are active in the current scene and builds a shuffled list of
 * them. Nothing starts until resetInitStatus raises the shared static flags. On the next Update,
 * per-scene and per-difficulty counts are loaded and fresh lists are created. In the same frame,
 * ParseRoomObjects scans scene objects whose names begin with "clickMe", sorts them by name
 * marker, keeps a random subset of the random objects and of the random pair groups, appends every
 * quest and open/close object, and shuffles the result into sceneActiveObjArray.
 * GetRandomSubsetFisherYates reads m_sourceArray and m_random, so both must be set before each
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does all its work from Update, gated by the static flags, so it only acts while it sits on an
/// active, enabled object in the loaded scene.
/// </summary>
public class NewLocationReadHiddenObjectRoom : MonoBehaviour {

	/// <summary>
	/// Update does nothing until this is raised; only resetInitStatus sets it, and nothing in this
	/// class clears it.
	/// </summary>
	private static bool thisInitialisedStarted = false;
	/// <summary>
	/// Static, so shared by every instance: once one instance's Update sets it, no other instance
	/// repeats the initialisation until resetInitStatus runs again.
	/// </summary>
	private static bool thisInitialisedFinished = false;
	/// <summary>
	/// Public and static; true once sceneActiveObjArray holds the final shuffled list for the
	/// current initialisation.
	/// </summary>
	public static bool thisParseRoomObjectsFinished = false;
	
	/// <summary>
	/// How many randomObj-tagged objects stay active; set from the scene table in Update, otherwise
	/// it keeps its previous or Inspector value.
	/// </summary>
	public int activeRandomObjCount;
	/// <summary>
	/// Number of randomObj candidates drawn from; it must not exceed how many such objects the scan
	/// finds, or GetRandomSubsetFisherYates throws.
	/// </summary>
	private int totalRandomObjCount;
	
	/// <summary>
	/// Number of distinct pair groups kept; 0 skips pair handling entirely, so no pair objects are
	/// added.
	/// </summary>
	public int activeRandomPairObjCount;
	/// <summary>
	/// Used as the upper bound for random removal indices and decremented once per removal.
	/// </summary>
	private int totalRandomPairObjCount;
	
	/// <summary>
	/// Created fresh at each initialisation and shared by the subset shuffle and the pair trimming.
	/// </summary>
	System.Random m_random;
	/// <summary>
	/// Input list for GetRandomSubsetFisherYates; reassigned before each call, first to the random
	/// objects, then to the combined active list.
	/// </summary>
	List<GameObject> m_sourceArray;
	
	/// <summary>
	/// Result list; rebuilt empty at each initialisation, filled during parsing, then replaced by a
	/// shuffled copy at the end.
	/// </summary>
	public static List<GameObject> sceneActiveObjArray;
	List<GameObject> sceneRandomObjArray;
	List<GameObject> sceneRandomPairObjArray;
	List<GameObject> sceneQuestObjArray;
	List<GameObject> sceneOpenCloseObjArray;
	
	
	/// <summary>
	/// Arms the Update state machine: the next Update loads the counts, recreates the lists and
	/// parses the scene.
	/// </summary>
	internal static void resetInitStatus()
	{
		thisInitialisedStarted = true;
		thisInitialisedFinished = false;
		thisParseRoomObjectsFinished = false;
	}
	
	/// <summary>
	/// Returns a copy, so the swaps in GetRandomSubsetFisherYates never reorder m_sourceArray
	/// itself.
	/// </summary>
	public List<GameObject> SourceArray 
	{
		get {return new List<GameObject>(m_sourceArray);}
	}
	
	/// <summary>
	/// Both blocks can run in the same frame: once the first block sets thisInitialisedFinished,
	/// the second condition already holds.
	/// </summary>
	void Update () 
	{
		// start initialising
		if(thisInitialisedStarted == true && thisInitialisedFinished == false)
		{
		
			m_random = new System.Random();
			
			// Each scene block sets how many random objects and pair groups stay active per
			// difficulty, plus the candidate totals. A scene name not listed leaves all four
			// counts unchanged, and a difficulty outside 0 to 2 leaves the active counts
			// unchanged.
			if(Application.loadedLevelName == "CP00L00")
			{
				
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 22;
					activeRandomPairObjCount = 1;
				}
					
				// Example for this scene on easy: 22 candidates are shuffled and 16 kept; the
				// single pair group stays, so no trimming happens if the scene has exactly one
				// group.
				totalRandomObjCount = 22;
				totalRandomPairObjCount = 1;
			}
			if(Application.loadedLevelName == "CP00L01")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 22;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 22;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "CP00L01A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 14;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 1;
				}
				
				totalRandomObjCount = 18;
				totalRandomPairObjCount = 1;
			}
			
			if(Application.loadedLevelName == "CP00L02")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 20;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "CP00L03")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 15;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 19;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 19;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C00L00A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 15;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 1;
				}
				
				totalRandomObjCount = 17;
				totalRandomPairObjCount = 1;
			}
			
			if(Application.loadedLevelName == "C00L00")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 12;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 2;
				}
				
				totalRandomObjCount = 21;
				totalRandomPairObjCount = 2;
			}
			
			if(Application.loadedLevelName == "C00L01")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 3;
				}
				
				// Here on normal, assuming the scene has 5 distinct pair groups, 2 survive: three
				// removals draw indices from Next(5), Next(4) and Next(3) as the total shrinks.
				totalRandomObjCount = 21;
				totalRandomPairObjCount = 5;
			}
			
			if(Application.loadedLevelName == "C00L01A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 19;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 21;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 21;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C00L01B")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 19;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 21;
					activeRandomPairObjCount = 1;
				}
				
				totalRandomObjCount = 21;
				totalRandomPairObjCount = 1;
			}
			
			if(Application.loadedLevelName == "C00L02")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 16;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 22;
					activeRandomPairObjCount = 3;
				}
				
				totalRandomObjCount = 26;
				totalRandomPairObjCount = 4;
			}
			
			if(Application.loadedLevelName == "C00L02A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 19;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 21;
					activeRandomPairObjCount = 1;
				}
				
				totalRandomObjCount = 21;
				totalRandomPairObjCount = 1;
			}
			
			if(Application.loadedLevelName == "C01L00")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 24;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 26;
					activeRandomPairObjCount = 2;
				}
				
				totalRandomObjCount = 39;
				totalRandomPairObjCount = 4;
			}
			
			if(Application.loadedLevelName == "C01L00A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 21;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 23;
					activeRandomPairObjCount = 0;
				}
					
				totalRandomObjCount = 23;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C01L01")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 23;
					activeRandomPairObjCount = 2;
				}
				
				totalRandomObjCount = 25;
				totalRandomPairObjCount = 2;
			}
			
			if(Application.loadedLevelName == "C01L01A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 22;
					activeRandomPairObjCount = 1;
				}
				
				totalRandomObjCount = 22;
				totalRandomPairObjCount = 1;
			}
			
			if(Application.loadedLevelName == "C01L02A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 23;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 23;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C01L02")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 24;
					activeRandomPairObjCount = 2;
				}
				
				totalRandomObjCount = 27;
				totalRandomPairObjCount = 2;
			}
			
			if(Application.loadedLevelName == "C02L00")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 23;
					activeRandomPairObjCount = 2;
				}
				
				totalRandomObjCount = 23;
				totalRandomPairObjCount = 3;
			}
			
			if(Application.loadedLevelName == "C02L01")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 2;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 24;
					activeRandomPairObjCount = 3;
				}
				
				totalRandomObjCount = 24;
				totalRandomPairObjCount = 3;
			}
			
			if(Application.loadedLevelName == "C02L02")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 26;
					activeRandomPairObjCount = 3;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 30;
					activeRandomPairObjCount = 3;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 34;
					activeRandomPairObjCount = 4;
				}
				
				totalRandomObjCount = 44;
				totalRandomPairObjCount = 5;
			}
			
			if(Application.loadedLevelName == "C02L02A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 22;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 23;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C02L00A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 21;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 24;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 24;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C02L01A")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 17;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 20;
					activeRandomPairObjCount = 0;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 22;
					activeRandomPairObjCount = 0;
				}
				
				totalRandomObjCount = 22;
				totalRandomPairObjCount = 0;
			}
			
			if(Application.loadedLevelName == "C02L01AA")
			{
				// 0 = easy
				// 1 - normal
				// 2 - hard
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 0) // Easy
				{
					activeRandomObjCount = 18;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 1) // Normal
				{
					activeRandomObjCount = 21;
					activeRandomPairObjCount = 1;
				}
				if(OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting == 2) // Hard
				{
					activeRandomObjCount = 23;
					activeRandomPairObjCount = 1;
				}
				
				totalRandomObjCount = 23;
				totalRandomPairObjCount = 1;
			}
			
			// The lists are recreated on every initialisation, so objects from an earlier run are
			// dropped before parsing appends to them.
			sceneRandomObjArray = new List<GameObject>();
			sceneRandomPairObjArray = new List<GameObject>();
			
			sceneQuestObjArray = new List<GameObject>();
			
			sceneOpenCloseObjArray = new List<GameObject>();
			
			sceneActiveObjArray = new List<GameObject>();
		
			// this complete
			thisInitialisedFinished = true;
		}
		
		
		// Runs once per initialisation because ParseRoomObjects sets thisParseRoomObjectsFinished
		// at its end; if it throws before that, the flag stays false and parsing is attempted
		// again on the next frame.
		if(thisInitialisedFinished == true && thisParseRoomObjectsFinished == false)
		{
			ParseRoomObjects();
		}
	
	}

	
	/// <summary>
	/// Order matters here: random objects are added to sceneActiveObjArray first, then pair groups,
	/// then quest and open/close objects, and only then is the whole list shuffled.
	/// </summary>
	void ParseRoomObjects()
	{
		// get all gameobjects in this scene
		GameObject[] roomItems = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		// process the gameobjects
		foreach (GameObject roomItem in roomItems)
		{
			string stringToCheck = "clickMe";
			int indexInString = roomItem.name.IndexOf(stringToCheck);
			// Only names that start with the marker qualify; the marker appearing later in a name
			// does not.
			if (indexInString == 0)
			{
				CheckObjectType(roomItem);
			}
		}
		
		// Must run before the assignment below, because it points m_sourceArray at the random
		// objects for its own shuffle.
		SetActiveRandomObjArrayElements();
		
		SetActiveRandomPairObjArrayElements();
		
		// Quest and open/close objects are appended in full; no count limits them.
		sceneActiveObjArray.AddRange(sceneQuestObjArray);
		sceneActiveObjArray.AddRange(sceneOpenCloseObjArray);
		
		// Passing the full count below shuffles every element into a new list, while m_sourceArray
		// keeps the combined list in unshuffled order, so SourceArray afterwards returns that
		// unshuffled order.
		m_sourceArray = sceneActiveObjArray;
		
		// randomise list
		sceneActiveObjArray = GetRandomSubsetFisherYates(sceneActiveObjArray.Count);
		
		// finish
		thisParseRoomObjectsFinished = true;
	}
	
	
	/// <summary>
	/// Each marker test is independent, so a name containing several markers lands in several
	/// lists, and a name with none is ignored. The &gt; 0 tests cannot miss a marker here, since
	/// names that passed the clickMe check cannot have another marker at index 0.
	/// </summary>
	void CheckObjectType(GameObject obiect)
	{
		string stringToCheck = "randomObj";
		int indexInString = obiect.name.IndexOf(stringToCheck);
		if (indexInString > 0)
		{
			sceneRandomObjArray.Add(obiect);
		}
		
		string stringToCheck2 = "randomPairObj";
		int indexInString2 = obiect.name.IndexOf(stringToCheck2);
		if (indexInString2 > 0)
		{
			sceneRandomPairObjArray.Add(obiect);
		}
		
		string stringToCheck3 = "questObj";
		int indexInString3 = obiect.name.IndexOf(stringToCheck3);
		if (indexInString3 > 0)
		{
			sceneQuestObjArray.Add(obiect);
		}
		
		string stringToCheck4 = "Object_";
		int indexInString4 = obiect.name.IndexOf(stringToCheck4);
		if (indexInString4 > 0)
		{
			sceneOpenCloseObjArray.Add(obiect);
		}
	}
	
	
	/// <summary>
	/// Keeps one representative per pair group, trims the groups at random to
	/// activeRandomPairObjCount, then adds every scene object whose name contains a kept group key.
	/// </summary>
	void SetActiveRandomPairObjArrayElements()
	{
		if(activeRandomPairObjCount > 0)
		{
			List<GameObject> tempOutputList = new List<GameObject>();
			
			for(int x = 0; x < sceneRandomPairObjArray.Count; x++)
			{
				// Names need at least three underscore-separated parts. For a name such as
				// clickMe_randomPairObj_lamp_1, the group key is lamp.
				string[] words = sceneRandomPairObjArray[x].name.Split('_');
				
				string itemIndex = words[2];
				
				if(tempOutputList.Count > 0)
				{
					bool itemAlreadyListed = false;
				
					for(int y = 0; y < tempOutputList.Count; y++)
					{
						string[] words2 = tempOutputList[y].name.Split('_');
				
						string itemIndex2 = words2[2];
						
						if(itemIndex2 == itemIndex)
						{
							itemAlreadyListed = true;
							y = tempOutputList.Count + 1;
						}
						
						// The item is added on the last comparison if no match was found. The list
						// then grows by one, so the loop runs once more against the item just
						// added; that item matches and ends the loop, so each key is added once.
						if(y >= tempOutputList.Count - 1 && itemAlreadyListed == false)
						{
							tempOutputList.Add(sceneRandomPairObjArray[x]);
						}
					}
				}
				else
				{
					tempOutputList.Add(sceneRandomPairObjArray[x]);
				}
				
			}
			
			
			// trim the list if it is too long
			if(tempOutputList.Count > activeRandomPairObjCount)
			{
				// Removes random entries until the target count remains. The index comes from 0 to
				// totalRandomPairObjCount-1, and that bound drops by one per removal, so it must
				// not exceed the list length or RemoveAt throws.
				do
				{
					// select one item from the list
					int indexToRemove = m_random.Next(totalRandomPairObjCount);
					
					// remove it from array
					tempOutputList.RemoveAt(indexToRemove);
					
					// The decrement persists after parsing; the next initialisation resets the
					// field from the table only for listed scenes.
					totalRandomPairObjCount--;
					
				}while(tempOutputList.Count > activeRandomPairObjCount);
			}
			
			
			// go through the final selected output list and add the objects
			// get all gameobjects in this scene
			GameObject[] roomItems = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
			
			
			// The scan covers every active scene object, not only clickMe ones, so all partners of
			// a kept group reach sceneActiveObjArray.
			for(int x = 0; x < tempOutputList.Count; x++)
			{
				string[] words = tempOutputList[x].name.Split('_');
				
				string itemIndex = words[2];
				
				foreach (GameObject roomItem in roomItems)
				{
					
					string stringToCheck = itemIndex;
					int indexInString = roomItem.name.IndexOf(stringToCheck);
					// Plain substring match: the key can occur anywhere in the name, including
					// inside a longer word.
					if(indexInString >= 0)
					{
						sceneActiveObjArray.Add(roomItem);
					}
					
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Reduces the random objects to activeRandomObjCount entries, chosen from the first
	/// totalRandomObjCount found and shuffled, then appends them to sceneActiveObjArray.
	/// </summary>
	void SetActiveRandomObjArrayElements()
	{
		// shuffle whole list
		m_sourceArray = sceneRandomObjArray;
		
		List<GameObject> tempList = new List<GameObject>();
		// Throws if totalRandomObjCount exceeds the number of randomObj objects found. If it is
		// smaller, later entries in scan order are never candidates.
		tempList = GetRandomSubsetFisherYates(totalRandomObjCount);
		
		
		try
		{
			// Removes Count - activeRandomObjCount items starting at activeRandomObjCount-1,
			// leaving exactly activeRandomObjCount. Example: 22 shuffled and 16 kept gives
			// RemoveRange(15, 6), which drops indices 15 to 20 and keeps 0 to 14 plus the last.
			// With activeRandomObjCount of 0 or above the list length, the arguments are out of
			// range and the empty catch leaves the list unchanged.
			tempList.RemoveRange(activeRandomObjCount-1, tempList.Count-activeRandomObjCount);
		}
		catch
		{
			
		}
		
		sceneRandomObjArray = tempList;
		
		sceneActiveObjArray.AddRange(sceneRandomObjArray);
	}
	
	
	/// <summary>
	/// Returns a random ordering of the first size elements of m_sourceArray, working on a copy
	/// from SourceArray; m_sourceArray and m_random must be set first.
	/// </summary>
	public List<GameObject> GetRandomSubsetFisherYates(int size)
	{
   		// A size equal to the count is allowed and shuffles the whole list, which is how the final
   		// shuffle in ParseRoomObjects uses it.
   		if (size > m_sourceArray.Count)
      		throw new System.ArgumentException("Size can't be larger than count of elements in SourceArray", "size");
   		if (size < 0)
      		throw new System.ArgumentException("Size can't be negative", "size");

   		List<GameObject> source = SourceArray;
		
   		// Size 0 returns an empty list; size 1 runs no loop iterations and returns the first
   		// element alone.
   		if (size > 0)
   		{
     		// Stops at size - 2 because the last position has nothing left to swap with. Example
     		// for size 3: i=0 picks j from 0 to 2, i=1 picks j from 1 to 2, and whatever sits at
     		// index 2 is then final.
     		for (int i = 0; i < size - 1; ++i)
     		{
         		// Next(size - i) yields 0 to size-i-1, so j ranges from i to size-1 and never
         		// reaches elements beyond the first size.
         		int j = i + m_random.Next(size - i);

         		// swap
         		GameObject temp = source[j];
         		source[j] = source[i];
         		source[i] = temp;
     		}
   		}

   		GameObject[] subset = new GameObject[size];
   		// Only the first size entries are copied, so any tail beyond size is dropped from the
   		// result.
   		source.CopyTo(0, subset, 0, size);

   		return new List<GameObject>(subset);
	}
	
	
	
}
