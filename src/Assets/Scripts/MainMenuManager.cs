/*
 * Every frame it rewrites the CurrentProfileText mesh. Once the last-used profile is found and the
 * name isn't "N/A", it shows a welcome with the current user's name; otherwise it asks for a
 * profile.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour 
{
	bool thisStarted;
	bool thisInitialised;
	
	
	void Start () 
	{
		thisStarted=true;
		
		thisInitialised=false;
	}
	
	
	void Update () 
	{
		if(InstantiateXML_Logic.lastUsedProfileFound && OpenWorldGameManager.projectUserDetail_CurrentUser.UserName != "N/A")
		{
			GameObject.Find("CurrentProfileText").GetComponent<TextMesh>().text="Welcome  \n"+OpenWorldGameManager.projectUserDetail_CurrentUser.UserName;
		}
		else
		{
			GameObject.Find("CurrentProfileText").GetComponent<TextMesh>().text="Please create  \n a profile...";
		}
		
		thisInitialised=true;
	}
	
}
