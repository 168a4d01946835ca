/*
 * Static helpers that read and change the current user's profile, which lives in two places in
 * OpenWorldGameManager: the projectUserDetail_CurrentUser object and the shared
 * projectUserDetails_Holder list. Each save method scans the holder list for the first entry whose
 * UserName equals the current user's name, changes one field on that entry, and persists the whole
 * holder through InstantiateXML_Logic.ProjectUserDetails_Loader_Save. If no entry matches, nothing
 * is changed or saved. The level-file methods pass the current user name to InstantiateXML_Logic,
 * and the dialogue loader reads a per-level XML file from the persistent data path.
 */
using UnityEngine;

using System.Xml.Serialization;
using System.Collections.Generic;


public class ProjectCurrentUserManager : MonoBehaviour
{ 	

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A name counts as valid only if it is non-null, non-empty and not the literal "Empty", so
    /// both "" and "Empty" give false. A null argument throws on the first field access.
    /// </summary>
    public static bool CheckCurrentUserValidName(ProjectUserDetails_Template arg1_User)
    {

        if ( ( arg1_User.UserName!=null && arg1_User.UserName!="Empty" && arg1_User.UserName!=string.Empty ) )
        {
            return true;
        }
        return false;

    } 

    public static string LoadCurrentUserLocationInfo()
    {
        // Reads the current-user object directly, while every save method below writes to the
        // matching entry in the holder list instead.
        return OpenWorldGameManager.projectUserDetail_CurrentUser.CurrentLocation; 
    }

    public static void SaveCurrentUserLocationInfo(string arg1_loadedLevelName)
    {

        // Names are matched by simple equality, so if two entries share a name, only the first one
        // is updated and saved.
        for (int a = 0; a < OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count; a++)
        {

            if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].UserName == OpenWorldGameManager.projectUserDetail_CurrentUser.UserName)
            {

                OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].CurrentLocation = arg1_loadedLevelName;

                // The whole holder is written out as soon as one field changes. The break then
                // stops the scan so it saves only once.
                InstantiateXML_Logic.ProjectUserDetails_Loader_Save(OpenWorldGameManager.projectUserDetails_Holder);

                break;
            } 

        }

    }

    internal static void AddNewDiaryEntry(List<string> arg0_NewDiaryEntryList)
    {
        for (int a = 0; a < OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count; a++)
        {

            if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].UserName == OpenWorldGameManager.projectUserDetail_CurrentUser.UserName)
            {

                // Replaces the entire diary with a new array copied from the list, so the caller
                // must pass the full diary and not only the new lines.
                OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].Profile_Diary_Story = arg0_NewDiaryEntryList.ToArray();

                InstantiateXML_Logic.ProjectUserDetails_Loader_Save(OpenWorldGameManager.projectUserDetails_Holder);

                break;
            } 

        }
    }

    internal static void SaveUserHintTimer(float arg0_HintTimer)
    {
        for (int a = 0; a < OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count; a++)
        {

            if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].UserName == OpenWorldGameManager.projectUserDetail_CurrentUser.UserName)
            {

                // The value is stored and saved exactly as given; it is not added to any earlier
                // timer.
                OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].UserHintTimer = arg0_HintTimer;

                InstantiateXML_Logic.ProjectUserDetails_Loader_Save(OpenWorldGameManager.projectUserDetails_Holder);

                break;
            }

        }
    }

    /// <summary>
    /// Appends one entry to the matching user's SavedGameLocations by allocating a new array one
    /// slot longer. Duplicate values are not checked, so the same name can be appended again.
    /// </summary>
    internal static void AddSavedGameLocations(string arg1_UserName_LoadedLevelName)
    {

        for (int a = 0; a < OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count; a++)
        {

            if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].UserName == OpenWorldGameManager.projectUserDetail_CurrentUser.UserName)
            {
                
                // Reading Length requires the array to be non-null. ProjectUserDetails_Loader.Load
                // turns null arrays into empty ones.
                if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations.Length == 0)
                {
                    OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations = new string[1];
                    OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations[0] = arg1_UserName_LoadedLevelName;
                }
                else
                {
                    string[] mylist = OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations;
                    // For example, with ["A","B"] the new array has length 3. The loop copies A
                    // and B from mylist at i=0 and i=1 and writes the new value at i=2.
                    OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations = new string[OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations.Length + 1];

                    for (int i = 0; i < OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations.Length; i++)
                    {

                        if (i < mylist.Length)
                        {
                            OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations[i] = mylist[i];
                        }
                        else
                        {

                            OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[a].SavedGameLocations[i] = arg1_UserName_LoadedLevelName;
                        }
                    }

                }

                InstantiateXML_Logic.ProjectUserDetails_Loader_Save(OpenWorldGameManager.projectUserDetails_Holder);

                break;
            }

        }

    }

    internal static ProjectHiddenObjectLevel_Loader LoadCurrentUserSavedGameLocationFile(string arg0_loadedLevelName)
    {
        // The per-user file for this level is picked by the level name together with the current
        // user's name.
        return InstantiateXML_Logic.ProjectUserDetails_Loader_LoadCurrentUserSavedGameLocationFile(arg0_loadedLevelName, OpenWorldGameManager.projectUserDetail_CurrentUser.UserName);
    }

    internal static void SaveCurrentUserSavedGameLocationFile(string arg0_loadedLevelName, List<ProjectHiddenObjectLevel_Template> arg1_activeObjectListForGUIText)
    {
        InstantiateXML_Logic.ProjectUserDetails_Loader_SaveCurrentUserSavedGameLocationFile(arg0_loadedLevelName, OpenWorldGameManager.projectUserDetail_CurrentUser.UserName, arg1_activeObjectListForGUIText);   
    }

    internal static HiddenObjectLevel_Loader LoadCurrentHiddenLevelObjectPropreties(string arg0_loadedLevelName)
    {
        return InstantiateXML_Logic.OpenWorldManagerReadHiddenObjectLevelPropreties(arg0_loadedLevelName);
    }

    internal static void ResetCurrentUserProfile(string arg0_UserProfile)
    {
        InstantiateXML_Logic.ResetCurrentUserProfile(arg0_UserProfile);
    }

    internal static List<ProjectCustomDialogues_Template> LoadProjectCustomDialogues(string arg0_LevelName)
    {
        // Builds "<persistentDataPath>/<level>.xml". Load opens it with FileMode.Open, so a
        // missing file throws instead of returning an empty list.
        string fileName = Application.persistentDataPath + "/" + arg0_LevelName + ".xml";
        ProjectCustomDialogues_Loader projectCustomDialogues_Loader = ProjectCustomDialogues_Loader.Load(fileName);

        return projectCustomDialogues_Loader.ProjectCustomDialogues_Templates;

    }
}
