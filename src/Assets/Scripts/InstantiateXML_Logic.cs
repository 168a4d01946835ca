/*
 * Prepares the XML data files the game reads from persistentDataPath and loads them into
 * OpenWorldGameManager's static holders. While the MainMenu scene is loaded and the static
 * thisInitialised flag is false, Update runs VerifyXMLIntegrity. That method copies missing
 * templates from Resources, runs the location and user loaders, reads their files, and picks the
 * last used profile. The static helpers build per-user level save paths of the form
 * user_level.xml, read and write level and application-setting files, and delete profile files.
 * The reset path ends by running VerifyXMLIntegrity again through the XML_LogicHolder object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class InstantiateXML_Logic : MonoBehaviour
{

    /// <summary>
    /// Static, so it survives scene loads; Start clears it, so each new instance runs the check
    /// once in MainMenu.
    /// </summary>
    public static bool thisInitialised = false;
    /// <summary>
    /// Cleared at the start of VerifyXMLIntegrity and set only when LocateLastUsedProfile finds a
    /// matching profile.
    /// </summary>
    public static bool lastUsedProfileFound = false;//: This just helps me with the logic
    // Use this for initialization
    void Start()
    {
        thisInitialised = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevelName == "MainMenu" && !thisInitialised)
        {
            VerifyXMLIntegrity();
        }
    }


    public void VerifyXMLIntegrity()
    {
        // Order matters: templates are copied before any loader runs, each write step precedes its
        // read, and the profile search needs the user holder that the user read assigns.
        lastUsedProfileFound = false;
        CheckAndCopyHiddenObjectLevel_Templates();
        //1. instiate and check and create Location and destinations
        ProjectLocationAndDestinationSetup_Loader_WriteDatabase();
        ProjectLocationAndDestinationSetup_Loader_ReadDatabase();

        //2. instiate and check and create User profile
        ProjectUserDetails_Loader_WriteDatabase();
        ProjectUserDetails_Loader_ReadDatabase();
        LocateLastUsedProfile();


        // Setting the flag stops Update from calling this again while MainMenu stays loaded.
        thisInitialised = true;

    }//end verify xml integrity



    void CheckAndCopyHiddenObjectLevel_Templates()
    {
        // Every name must exist as a TextAsset under Resources, since the target path is built
        // from xml.name.
        string[] levelTemplateArray = new string[] { "AplicationStoredValues", "CP00L00", "CP00L01", "CP00L01A", "CP00L02", "CP00L03", "C00L00", "C00L00A", "C00L01", "C00L01A", "C00L01B", "C00L02", "C00L02A", "C01L00", "C01L00A", "C01L01", "C01L01A", "C01L02", "C01L02A", "C02L00", "C02L01", "C02L02", "ProjectCustomDialogues", "C02L00A", "C02L01A", "C02L01AA", "C02L02A" };
        for (int i = 0; i < levelTemplateArray.Length; i++)
        {
            TextAsset xml = (TextAsset)Resources.Load(levelTemplateArray[i]);
            string filepath = Application.persistentDataPath + "/" + xml.name + ".xml";
            try
            {
                // Opening with FileMode.Open throws when the file is missing, and the catch then
                // writes the template text, so copies that already exist are kept as they are.
                FileStream fileStream = new FileStream(filepath, System.IO.FileMode.Open);
                fileStream.Close();
            }
            catch
            {
                StreamWriter wr = null;
                wr = File.CreateText(filepath);
                wr.WriteLine(xml.text);
                wr.Close();
            }
        }
    }//end


    public void LocateLastUsedProfile()
    {
        // Takes the first profile marked LastLoaded whose name passes CheckCurrentUserValidName,
        // makes it the current user and reloads its diary. If the list is non-empty but none
        // matches, the flag keeps its earlier value.
        if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count > 0)
        {
            for (int i = 0; i < OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList.Count; i++)
            {
                if (OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[i].LastLoaded && ProjectCurrentUserManager.CheckCurrentUserValidName(OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[i]))
                {
                    OpenWorldGameManager.projectUserDetail_CurrentUser = OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList[i];
                    lastUsedProfileFound = true;
                    OpenWorldGameManager.ResetAndLoadCurrentUserDiary();
                    break;
                }

            }
        }
        else
        {
            lastUsedProfileFound = false;
        }

    }//end method


    void ProjectLocationAndDestinationSetup_Loader_ReadDatabase()
    {

        string filepath = Application.persistentDataPath + "/ProjectLocationAndDestinationSetup.xml";
        ProjectLocationAndDestinationSetup_Loader holder = ProjectLocationAndDestinationSetup_Loader.Load(filepath);

        // Accepts the file only when its first entry has a current location and a first
        // destination; otherwise the previous holder stays in place. At least one entry is
        // assumed.
        if (holder.ProjectLocationAndDestinationSetup_TemplateList[0].CurrentLocation != null && holder.ProjectLocationAndDestinationSetup_TemplateList[0].PosibleDestinations[0] != null)
        {
            OpenWorldGameManager.projectLocationAndDestination_Holder = holder;

        }
        else
        {
            Debug.Log("Error <ProjectLocationAndDestinationSetup_Loader> No Data...");
        }


    }//end method read database

    void ProjectLocationAndDestinationSetup_Loader_WriteDatabase()
    {
        ProjectLocationAndDestinationSetup_Loader ProjectLocationAndDestinationSetup_Loader_XmlManager = (ProjectLocationAndDestinationSetup_Loader)ScriptableObject.CreateInstance(typeof(ProjectLocationAndDestinationSetup_Loader));
        ProjectLocationAndDestinationSetup_Loader_XmlManager.StartThis();

    }//end method



    public void ProjectUserDetails_Loader_ReadDatabase()
    {

        string filepath = Application.persistentDataPath + "/ProjectUserDetails.xml";
        ProjectUserDetails_Loader holder = ProjectUserDetails_Loader.Load(filepath);

        if (holder.ProjectUserDetails_TemplateList[0].UserName != null)
        {
            OpenWorldGameManager.projectUserDetails_Holder = holder;

            // When the first profile's name is "N/A", the profile panel is built from the list
            // starting at index 0.
            if (holder.ProjectUserDetails_TemplateList[0].UserName == "N/A")
            {
                GameObject.Find("MainMenuCameraUtil").GetComponent<ProfilePannelManager>().CustomConstructor(OpenWorldGameManager.projectUserDetails_Holder.ProjectUserDetails_TemplateList, 0);
            }


        }
        else
        {
            Debug.Log("Error <ProjectLocationAndDestinationSetup_Loader> No Data...");
        }

        //Now read the journal file

        DiaryXMLDataManager.CustomConstructor();
        // LoadHint's flag is cleared after the diary setup, which runs whether or not the user
        // file was accepted.
        LoadHint.timePassedHintLoadedFromXML = false;

    }//end method read database

    void ProjectUserDetails_Loader_WriteDatabase()
    {
        ProjectUserDetails_Loader ProjectUserDetails_Loader_XmlManager = (ProjectUserDetails_Loader)ScriptableObject.CreateInstance(typeof(ProjectUserDetails_Loader));
        ProjectUserDetails_Loader_XmlManager.StartThis();

    }//end method


    /// <summary>
    /// Updates the user file with the profile names and active index. It then re-reads the file and
    /// re-selects the profile through the component on XML_LogicHolder, which must exist in the
    /// scene.
    /// </summary>
    public static void ProjectUserDetails_Loader_UpdateDatabase(List<string> arg0_PlayersProfilesArray, int arg1_activeProfile)
    {
        ProjectUserDetails_Loader ProjectUserDetails_Loader_XmlManager = (ProjectUserDetails_Loader)ScriptableObject.CreateInstance(typeof(ProjectUserDetails_Loader));
        ProjectUserDetails_Loader_XmlManager.UpdateUserDatabase(arg0_PlayersProfilesArray, arg1_activeProfile);
        GameObject.Find("XML_LogicHolder").GetComponent<InstantiateXML_Logic>().ProjectUserDetails_Loader_ReadDatabase();
        GameObject.Find("XML_LogicHolder").GetComponent<InstantiateXML_Logic>().LocateLastUsedProfile();

    }//end


    internal static void ProjectUserDetails_Loader_Save(ProjectUserDetails_Loader arg1_projectUserDetails_Holder)
    {
        ProjectUserDetails_Loader ProjectUserDetails_Loader_XmlManager = (ProjectUserDetails_Loader)ScriptableObject.CreateInstance(typeof(ProjectUserDetails_Loader));
        ProjectUserDetails_Loader_XmlManager.modifyXMLObject(arg1_projectUserDetails_Holder);
    }//end

    internal static void ProjectUserDetails_Loader_CreateUserLevelSaveGame(string arg1_UserName, string arg2_LevelName, List<GameObject> arg3_LevelObjectList)
    {
        ProjectHiddenObjectLevel_Loader ProjectUserDetails_ProjectObjectLevel_Loader_XmlManager = (ProjectHiddenObjectLevel_Loader)ScriptableObject.CreateInstance(typeof(ProjectHiddenObjectLevel_Loader));
        ProjectUserDetails_ProjectObjectLevel_Loader_XmlManager.StartThis(arg1_UserName, arg2_LevelName, arg3_LevelObjectList);
    }//end

    internal static ProjectHiddenObjectLevel_Loader ProjectUserDetails_Loader_LoadCurrentUserSavedGameLocationFile(string arg0_LoadedLevelName, string arg1_UserName)
    {
        // Example: user P1 and level C01L00 give persistentDataPath/P1_C01L00.xml, the same path
        // the save method below writes.
        string filepath = Application.persistentDataPath + "/" + arg1_UserName + "_" + arg0_LoadedLevelName + ".xml";
        ProjectHiddenObjectLevel_Loader holder = ProjectHiddenObjectLevel_Loader.Load(filepath);
        return holder;
    }//end

    internal static void ProjectUserDetails_Loader_SaveCurrentUserSavedGameLocationFile(string arg0_LoadedLevelName, string arg1_UserName, List<ProjectHiddenObjectLevel_Template> arg2_activeObjectListForGUIText)
    {
        string filepath = Application.persistentDataPath + "/" + arg1_UserName + "_" + arg0_LoadedLevelName + ".xml";

        ProjectHiddenObjectLevel_Loader ProjectUserDetails_ProjectObjectLevel_Loader_XmlManager = (ProjectHiddenObjectLevel_Loader)ScriptableObject.CreateInstance(typeof(ProjectHiddenObjectLevel_Loader));
        ProjectUserDetails_ProjectObjectLevel_Loader_XmlManager.ProjectHiddenObjectLevel_TemplateList = arg2_activeObjectListForGUIText;
        ProjectUserDetails_ProjectObjectLevel_Loader_XmlManager.modifyXMLObject(ProjectUserDetails_ProjectObjectLevel_Loader_XmlManager, filepath);
    }//end


    internal static HiddenObjectLevel_Loader OpenWorldManagerReadHiddenObjectLevelPropreties(string arg0_loadedLevelName)
    {
        // Reads the shared level copy made by CheckAndCopyHiddenObjectLevel_Templates, not a
        // per-user file.
        string filepath = Application.persistentDataPath + "/" + arg0_loadedLevelName + ".xml";
        HiddenObjectLevel_Loader holder = HiddenObjectLevel_Loader.Load(filepath);
        return holder;
    }//end

    /// <summary>
    /// Deletes the user file, this profile's level saves and the shared level copies, then rebuilds
    /// through VerifyXMLIntegrity, which copies the templates again. AplicationStoredValues and
    /// ProjectCustomDialogues are not in the list, so they are kept.
    /// </summary>
    internal static void ResetCurrentUserProfile(string arg0_UserProfile)
    {

        string tmpPath = null;
        tmpPath = Application.persistentDataPath + "/ProjectUserDetails.xml";
        File.Delete(tmpPath);
        string[] levelTemplateArray = new string[] { "CP00L00", "CP00L01", "CP00L01A", "CP00L02", "CP00L03", "C00L00", "C00L00A", "C00L01", "C00L01A", "C00L01B", "C00L02", "C00L02A", "C01L00", "C01L00A", "C01L01", "C01L01A", "C01L02", "C01L02A", "C02L00", "C02L01", "C02L02", "C02L00A", "C02L01A", "C02L01AA", "C02L02A" };
        for (int i = 0; i < levelTemplateArray.Length; i++)
        {
            try
            {
                tmpPath = Application.persistentDataPath + "/" + arg0_UserProfile + "_" + levelTemplateArray[i] + ".xml";
                // File.Delete does not throw for a missing file; if this delete throws, the shared
                // copy for that level is skipped.
                File.Delete(tmpPath);

                tmpPath = Application.persistentDataPath + "/" + levelTemplateArray[i] + ".xml";
                File.Delete(tmpPath);
            }
            catch { }
        }
        GameObject.Find("XML_LogicHolder").GetComponent<InstantiateXML_Logic>().VerifyXMLIntegrity();

    }//end method

    /// <summary>
    /// Removes only this profile's per-user level files; the user file and shared copies stay.
    /// </summary>
    internal static void ClearProjectOfUnusedProfiles(string arg0_UserProfile)
    {
        string tmpPath = null;
        string[] levelTemplateArray = new string[] { "CP00L00", "CP00L01", "CP00L01A", "CP00L02", "CP00L03", "C00L00", "C00L00A", "C00L01", "C00L01A", "C00L01B", "C00L02", "C00L02A", "C01L00", "C01L00A", "C01L01", "C01L01A", "C01L02", "C01L02A", "C02L00", "C02L01", "C02L02", "C02L00A", "C02L01A", "C02L01AA", "C02L02A" };
        for (int i = 0; i < levelTemplateArray.Length; i++)
        {
            try
            {
                tmpPath = Application.persistentDataPath + "/" + arg0_UserProfile + "_" + levelTemplateArray[i] + ".xml";
                File.Delete(tmpPath);
            }
            catch { }
        }

    }//end method

    internal static AplicationStoredValuesTemplateWriteObj ReadAplicationStoredValues()
    {
        string filepath = Application.persistentDataPath + "/AplicationStoredValues.xml";
        AplicationStoredValuesTemplateWriteObj holder = AplicationStoredValuesTemplateWriteObj.Load(filepath);
        // A stored language of "N/A" is replaced from lang.ini and written back; if lang.ini can't
        // be read, the value becomes null.
        if (holder.AplicationStoredValuesTemplates[0].AppLanguageSetting == "N/A")
        {
            holder.AplicationStoredValuesTemplates[0].AppLanguageSetting = TryAndReadLangIniFile();
            holder.modifyXmlObjectClickNames(filepath);
        }
        return holder;
    }//end

    /// <summary>
    /// Reads lang.ini in Application.dataPath and returns the trimmed text between the first '='
    /// and any second one, e.g. "lang = English" gives "English"; any failure returns null.
    /// </summary>
    static string TryAndReadLangIniFile()
    {
        string toReturn = null;
        try
        {


            string tmpFileName = "lang.ini";
            StreamReader reader = new StreamReader(Application.dataPath + "/" + tmpFileName);

            string all = reader.ReadToEnd();
            reader.Close();
            string[] bits = all.ToString().Split('=');

            toReturn = bits[1].Trim();
        }
        catch { }

        return toReturn;
    }

    internal static void SaveAplicationStoredValues(float arg0_localFxVolume, float arg1_localSoundVolume, float arg2_localGamaCorrection, float arg3_localContrastCorrection, float arg4_localQualitySettings, string arg5_language, bool arg6_hardCursor, bool arg7_wide, bool arg8_fullScreen)
    {
        string filepath = Application.persistentDataPath + "/AplicationStoredValues.xml";

        AplicationStoredValuesTemplateWriteObj AplicationStoredValues_XmlManager = (AplicationStoredValuesTemplateWriteObj)ScriptableObject.CreateInstance(typeof(AplicationStoredValuesTemplateWriteObj));
        AplicationStoredValuesTemplate newStoredValues = new AplicationStoredValuesTemplate();
        newStoredValues.AppFXVolume = arg0_localFxVolume;
        newStoredValues.AppSoundVolume = arg1_localSoundVolume;
        newStoredValues.AppGammaCorrection = arg2_localGamaCorrection;
        newStoredValues.AppContrastCorrection = arg3_localContrastCorrection;
        newStoredValues.AppQualitySettings = arg4_localQualitySettings;
        newStoredValues.AppLanguageSetting = arg5_language;
        newStoredValues.AppCursor = arg6_hardCursor;
        newStoredValues.AppWideScreen = arg7_wide;
        newStoredValues.AppFullScreen = arg8_fullScreen;
        // The file is written with a single settings entry holding all nine values.
        AplicationStoredValues_XmlManager.AplicationStoredValuesTemplates = new List<AplicationStoredValuesTemplate>();
        AplicationStoredValues_XmlManager.AplicationStoredValuesTemplates.Add(newStoredValues);

        AplicationStoredValues_XmlManager.modifyXMLObject(AplicationStoredValues_XmlManager, filepath);
    }//end



}//end class
