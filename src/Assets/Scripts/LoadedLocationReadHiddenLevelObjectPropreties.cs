using UnityEngine;
using System.Collections.Generic;

public class LoadedLocationReadHiddenLevelObjectPropreties : MonoBehaviour {
	
	public  static bool thisInitialisedStarted;//This is called to initialise the GameObject, triggers other scripts to do stuff as well
	public static bool thisParseRoomObjectsFinished;//This represents that the entire parse function is done

	public static List<HiddenObjectLevel_Template> hiddenObjectListFromXML;

	
	/// <summary>
	/// Stores the list and raises the started flag; the next Update turns it into finished.
	/// </summary>
	internal static void LoadHiddenLevelObjectPropreties(HiddenObjectLevel_Loader arg0_LoadedObjectList)
	{
		
		
		hiddenObjectListFromXML = arg0_LoadedObjectList.HiddenObjectLevel_Templates;
		thisInitialisedStarted = true;
		thisParseRoomObjectsFinished = false;
	}


	// Update is called once per frame
	void Update () {
	// Runs once per load: started is cleared and finished set. While the list is null, both flags
	// stay pending.
	if(thisInitialisedStarted == true && thisParseRoomObjectsFinished == false && hiddenObjectListFromXML !=null){
	thisParseRoomObjectsFinished = true;
	thisInitialisedStarted = false;
	}
	}
}
