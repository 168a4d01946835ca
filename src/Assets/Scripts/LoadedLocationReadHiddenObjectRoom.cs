/*
 * Applies saved per-object progress to the loaded room. CleanAndSetLevel stores the saved list in
 * static fields and clears the finished flag. The next Update then destroys objects already found,
 * disables the colliders of clickMe objects the list does not keep, and sets the open or closed
 * state of listed openable objects. RemoveUnusedUserObjectsFromStage sets the finished flag again,
 * so this pass runs once per CleanAndSetLevel call.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadedLocationReadHiddenObjectRoom : MonoBehaviour {
	
	public  static bool thisInitialisedStarted;//This is called to initialise the GameObject, triggers other scripts to do stuff as well
	public static bool thisParseRoomObjectsFinished;//This represents that the entire parse function is done
	
	public static List<ProjectHiddenObjectLevel_Template> usedObjectListFromXML;
	
	internal static void CleanAndSetLevel(ProjectHiddenObjectLevel_Loader arg0_LoadedObject)
	{
		usedObjectListFromXML = arg0_LoadedObject.ProjectHiddenObjectLevel_TemplateList;
		
		thisInitialisedStarted = true;
		thisParseRoomObjectsFinished = false;
	}
	
	void RemoveUnusedUserObjectsFromStage(List<ProjectHiddenObjectLevel_Template> arg0_UsedObjectList)
	{
		
		// The snapshot is taken before the destroy loop below; Unity defers Destroy to the end of
		// the frame, so destroyed objects still appear in it.
		GameObject[] stageObjects = FindObjectsOfType(typeof (GameObject)) as GameObject[];
		
		for(int i =0;i< arg0_UsedObjectList.Count;i++)
		{
			if(arg0_UsedObjectList[i].ObjectFound)
			{
				Object.DestroyObject(GameObject.Find(arg0_UsedObjectList[i].ObjectName));
			}
		}
		
		for(int j=0;j<stageObjects.Length;j++)
		{
			if(stageObjects[j].name.Contains("clickMe"))
			{
				bool found = false;
				for(int i =0;i< arg0_UsedObjectList.Count;i++)
				{
					// A clickMe object stays clickable if its name matches an entry exactly, or if
					// an entry that is not yet found has a name containing it; for example, an
					// unfound entry "clickMe_Key_2" keeps "clickMe_Key" clickable.
					if(stageObjects[j].name == arg0_UsedObjectList[i].ObjectName || (arg0_UsedObjectList[i].ObjectName.Contains(stageObjects[j].name) && arg0_UsedObjectList[i].ObjectFound == false))
					{
						found = true;
						break;
					}
				}
				if(!found)
				{
					GameObject.Find(stageObjects[j].name).GetComponent<BoxCollider>().enabled = false;
				}
			}	
		}		
		thisParseRoomObjectsFinished = true;
	}
	
	void ResetInitStatus()
	{
		thisInitialisedStarted = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(thisInitialisedStarted)
		{
			ResetInitStatus();
			
			
			
			
		}
		// Relies on CleanAndSetLevel having assigned usedObjectListFromXML, because this static
		// flag starts out false.
		if(!thisParseRoomObjectsFinished)
		{
			RemoveUnusedUserObjectsFromStage(usedObjectListFromXML);
			CheckAndSetOpenClosedObjects(usedObjectListFromXML);
		}
	}
	void CheckAndSetOpenClosedObjects(List<ProjectHiddenObjectLevel_Template> arg0_UsedObjectList)
	{
		for(int i = 0; i< arg0_UsedObjectList.Count;i++)
		{
			if(arg0_UsedObjectList[i].ObjectOpened)
			{
				bool closed = false;
				string HolderNumber = null;
				if(arg0_UsedObjectList[i].ObjectName.Contains("clickMe_Object_Closed_"))
				{
					closed = true;
				}
				
				// The name is split on underscores and its fourth part is taken as the holder
				// number, so "clickMe_Object_Closed_01" gives "01"; every opened entry's name
				// needs at least four parts.
				string[] objName = arg0_UsedObjectList[i].ObjectName.Split('_');

				HolderNumber = objName[3];
				
				GameObject[] stageObjects = FindObjectsOfType(typeof (GameObject)) as GameObject[];
				
				for(int j = 0;j<stageObjects.Length;j++)
				{
					if(stageObjects[j].name.Contains("LevelHolder_"))
					{
						// Only holders 00 and 01 are handled, and any other number leaves the
						// object unchanged; closed is true only for names containing
						// clickMe_Object_Closed_.
						if(HolderNumber == "00"){
						ClickOnOpenCloseObject_00 tempClickOnOpenCloseObject00=stageObjects[j].GetComponent("ClickOnOpenCloseObject_"+HolderNumber) as ClickOnOpenCloseObject_00;
						tempClickOnOpenCloseObject00.SetObjectState(HolderNumber,closed);}
						if(HolderNumber =="01"){
						ClickOnOpenCloseObject_01 tempClickOnOpenCloseObject01 = stageObjects[j].GetComponent("ClickOnOpenCloseObject_"+HolderNumber) as ClickOnOpenCloseObject_01;
						tempClickOnOpenCloseObject01.SetObjectState(HolderNumber,closed);}
					}
				}
			}
		}
		
	}
	
	
}
