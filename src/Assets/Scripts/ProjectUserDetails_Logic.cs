/*
 * A user-profile store persisted as "ProjectUserDetails.xml" in the persistent data path.
 * StartThis seeds that file from the bundled "ProjectUserDetails" TextAsset when it cannot be
 * opened. Load reads a file and normalises the three string-array fields of each user, and
 * saveXMLObject writes an instance back to the fixed path. UpdateUserDatabase reads the file,
 * reconciles it with a list of profile names by pruning, adding default profiles and dropping
 * "N/A" placeholders, marks one profile as last loaded, and saves the result.
 */
using UnityEngine;

using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot("ProjectUserDetails_Loaders")]
public class ProjectUserDetails_Loader : ScriptableObject
{
    public TextAsset xmlDefinition;
    private string fileName;

    [XmlArray("ProjectUserDetails_TemplateList"), XmlArrayItem("ProjectUserDetails_Template")]
    public List<ProjectUserDetails_Template> ProjectUserDetails_TemplateList;
    // Use this for initialization 

    public void StartThis()
    {
        xmlDefinition = (TextAsset)Resources.Load("ProjectUserDetails");

        // Because the asset is loaded by the name "ProjectUserDetails", this is the same path that
        // saveXMLObject and UpdateUserDatabase use.
        fileName = Application.persistentDataPath + "/" + xmlDefinition.name + ".xml";

        // Any exception from the open, not only a missing file, causes the file to be rewritten
        // from the bundled template.
        try
        {
            FileStream theFile = new FileStream(fileName, FileMode.Open);
            theFile.Close();
        }
        catch
        {
            createXMLTemplate();
        }

        
    }

    void assignObjectToXMLArray()
    {
        ProjectUserDetails_Template projectUserDetails_Template = new ProjectUserDetails_Template();

        // Builds a single hard-coded sample profile. ProjectUserDetails_TemplateList must already
        // be non-null when it is added below.
        projectUserDetails_Template.UserName = "MadMax";
        projectUserDetails_Template.LastLoaded = true;
        projectUserDetails_Template.CurrentLocation = "CP00L00_cutscene_10";
        projectUserDetails_Template.UserHintTimer = 0;
        projectUserDetails_Template.SavedGameLocations = null;
        projectUserDetails_Template.Profile_Diary_Story = null;
        projectUserDetails_Template.Extra_Item_Unlocked = null;
        projectUserDetails_Template.GameFinished = false;
        projectUserDetails_Template.DificultySetting = -1;

        ProjectUserDetails_TemplateList.Add(projectUserDetails_Template);
    }

    public static ProjectUserDetails_Loader Load(string path)
    {
        var serializer = new XmlSerializer(typeof(ProjectUserDetails_Loader));
        using (var stream = new FileStream(path, FileMode.Open))
        {
            ProjectUserDetails_Loader loaded = serializer.Deserialize(stream) as ProjectUserDetails_Loader;
            // Unity's Mono kept a list field's empty initial value when its attribute is absent; .NET's XmlSerializer sets null.
            foreach (ProjectUserDetails_Template user in loaded.ProjectUserDetails_TemplateList)
            {
                // Each user's arrays are normalised right after reading, so code using the result
                // can read Length without a null check.
                user.SavedGameLocations = MonoList(user.SavedGameLocations);
                user.Profile_Diary_Story = MonoList(user.Profile_Diary_Story);
                user.Extra_Item_Unlocked = MonoList(user.Extra_Item_Unlocked);
            }
            return loaded;
        }
    }

    // Mono also read an empty list attribute ("", as an empty list is written) as no items; .NET reads one empty item.
    static string[] MonoList(string[] items)
    {
        // For example, null gives an empty array, [""] gives an empty array, and ["a"] or ["",
        // "b"] are returned unchanged.
        return items == null || (items.Length == 1 && items[0] == string.Empty) ? new string[0] : items;
    }

    void createXmlXMLWriteLevelOrder()
    {
        // Resolved against the current working directory, not the persistent data path that
        // StartThis and saveXMLObject use.
        var path = System.IO.Path.Combine(Environment.CurrentDirectory, @".\Assets\DataBase\ProjectUserDetails.xml");

        var serializer = new XmlSerializer(typeof(ProjectUserDetails_Loader));

        FileStream filestream = new System.IO.FileStream(path, System.IO.FileMode.Create);

        StreamWriter sw = new StreamWriter(filestream, Encoding.UTF8);

        serializer.Serialize(sw, this);

        filestream.Close();
    }

    StreamWriter fileWriter; 
    
	void createXMLTemplate()
    {
        fileWriter = File.CreateText(fileName);
        
        fileWriter.WriteLine(xmlDefinition.text);
        fileWriter.Close();
	}
    
    public void modifyXMLObject(ProjectUserDetails_Loader arg1_projectUserDetails_Holder)
    {
        // Saves the argument, not this instance. The target path is fixed, so any loader passed in
        // overwrites the same file.
        arg1_projectUserDetails_Holder.saveXMLObject();
    }

    void saveXMLObject()
    {
        var serializer = new XmlSerializer(typeof(ProjectUserDetails_Loader));

        // The file name is fixed here and does not use the fileName field, so this works even on
        // an instance returned by Load, where fileName is unset.
        FileStream filestream = new System.IO.FileStream(Application.persistentDataPath + "/ProjectUserDetails.xml", System.IO.FileMode.Create);

        StreamWriter sw = new StreamWriter(filestream, Encoding.UTF8);

        serializer.Serialize(sw, this);

        filestream.Close();
    }

    internal void UpdateUserDatabase(List<string> arg0_PlayersProfilesArray, int arg1_activeProfile)
    {
        // Converts the 1-based index to a 0-based one: 1 becomes 0. A value of 0 becomes -1, and
        // then no profile is marked as last loaded.
        arg1_activeProfile--;
        //reading users from xml
        ProjectUserDetails_Loader pData = ProjectUserDetails_Loader.Load(Application.persistentDataPath + "/ProjectUserDetails.xml");

        // Stored profiles are pruned only when the file holds more of them than the name list.
        // With equal counts, stale names are kept and the missing names are added below.
        if (pData.ProjectUserDetails_TemplateList.Count > arg0_PlayersProfilesArray.Count)
        {
            if (arg0_PlayersProfilesArray.Count != 0)
            {
                for (int i = 0; i < pData.ProjectUserDetails_TemplateList.Count; i++)
                {
                    // Rows at positions below the list's count are removed if their name is not in
                    // the list. Rows at or past that count are removed regardless of name. Each
                    // removal steps i back so the row that shifted into place is checked. For
                    // example, file [A,X,B,C] with list [A,B] removes X, then removes C at index
                    // 2, leaving [A,B].
                    if (arg0_PlayersProfilesArray.Count > i)
                    {
                        if (!arg0_PlayersProfilesArray.Contains(pData.ProjectUserDetails_TemplateList[i].UserName))
                        {
                            Debug.Log(i + " Sterg _> " + pData.ProjectUserDetails_TemplateList[i].UserName);
                            pData.ProjectUserDetails_TemplateList.Remove(pData.ProjectUserDetails_TemplateList[i]);
                            i--;
                        }

                    }
                    else
                    {
                        Debug.Log(i + " Sterg _> " + pData.ProjectUserDetails_TemplateList[i].UserName);
                        pData.ProjectUserDetails_TemplateList.Remove(pData.ProjectUserDetails_TemplateList[i]);
                        i--;
                    }
                }
            }
            else
            {
                //create a new defeault profile
                pData.ProjectUserDetails_TemplateList.Clear();
                // With an empty name list, every stored profile is replaced by a single "N/A"
                // placeholder whose UserHintTimer is left at 0.
                ProjectUserDetails_Template projectUserDetails_Template = new ProjectUserDetails_Template();

                projectUserDetails_Template.UserName = "N/A";
                projectUserDetails_Template.LastLoaded = false;
                projectUserDetails_Template.CurrentLocation = "CP00L00_cutscene_10";
                projectUserDetails_Template.SavedGameLocations = null;
                projectUserDetails_Template.Profile_Diary_Story = null;
                projectUserDetails_Template.Extra_Item_Unlocked = null;
                projectUserDetails_Template.GameFinished = false;
                projectUserDetails_Template.DificultySetting = -1;
                Debug.Log( " adaug profil -> " + projectUserDetails_Template.UserName);
                pData.ProjectUserDetails_TemplateList.Add(projectUserDetails_Template);
            }
        }
        if (arg0_PlayersProfilesArray.Count != 0)
        {
            // For each name, the inner loop scans the stored profiles and appends a default
            // profile when it reaches the last index without a match. If the stored list is empty,
            // the inner loop never runs, so no names are added.
            for (int i = 0; i < arg0_PlayersProfilesArray.Count; i++)
            {
                bool isfound = false;
                for (int j = 0; j < pData.ProjectUserDetails_TemplateList.Count; j++)
                {
                    if (pData.ProjectUserDetails_TemplateList[j].UserName == arg0_PlayersProfilesArray[i])
                    {
                        isfound = true;
                    }

                    // After an append, Count grows by one, so the loop visits the new row next,
                    // finds the name, and does not append it twice. For example, stored [A] with
                    // list [A,B] adds B once.
                    if (j >= pData.ProjectUserDetails_TemplateList.Count - 1 && !isfound)
                    {
                        ProjectUserDetails_Template projectUserDetails_Template = new ProjectUserDetails_Template();
                        projectUserDetails_Template.UserName = arg0_PlayersProfilesArray[i];
                        projectUserDetails_Template.LastLoaded = false;
                        projectUserDetails_Template.CurrentLocation = "CP00L00_cutscene_10";
                        projectUserDetails_Template.SavedGameLocations = null;
                        projectUserDetails_Template.Profile_Diary_Story = null;
                        projectUserDetails_Template.Extra_Item_Unlocked = null;
                        projectUserDetails_Template.GameFinished = false;
                        projectUserDetails_Template.DificultySetting = -1;
                        pData.ProjectUserDetails_TemplateList.Add(projectUserDetails_Template);
                    }
                }
            }
        }

        if (arg0_PlayersProfilesArray.Count != 0)
        {
            for (int i = 0; i < pData.ProjectUserDetails_TemplateList.Count; i++)
            {
                // Once real names are present, any row named "N/A", whether a placeholder or not,
                // is removed and i is stepped back to check the row that shifted into place.
                if (pData.ProjectUserDetails_TemplateList[i].UserName == "N/A")
                {
                    pData.ProjectUserDetails_TemplateList.Remove(pData.ProjectUserDetails_TemplateList[i]);
                    i--;
                }
            }
        }

        for (int i = 0; i < pData.ProjectUserDetails_TemplateList.Count; i++)
        {
            // The index refers to the final order after pruning and appending. For example,
            // passing 2 marks row 1. An index out of range leaves every row with LastLoaded false.
            if (i == arg1_activeProfile)
            {
                pData.ProjectUserDetails_TemplateList[i].LastLoaded = true;
            }
            else
            {
                pData.ProjectUserDetails_TemplateList[i].LastLoaded = false;
            }
        }
        // Writes pData back to the same fixed file it was read from, replacing the previous
        // contents.
        pData.saveXMLObject();
    }
}

/// <summary>
/// One user profile, with every field stored as an XML attribute. DificultySetting is -1 for every
/// profile created in this file and is compared with (int)Difficulty.Hard elsewhere.
/// </summary>
public class ProjectUserDetails_Template
{
    [XmlAttribute("UserName")]
    public string UserName;

    [XmlAttribute("LastLoaded")]
    public bool LastLoaded;

    [XmlAttribute("CurrentLocation")]
    public string CurrentLocation;

    [XmlAttribute("UserHintTimer")]
    public float UserHintTimer;

    [XmlAttribute("SavedGameLocations")]
    public string[] SavedGameLocations = new string[0];

    [XmlAttribute("Profile_Diary_Story")]
    public string[] Profile_Diary_Story = new string[0];

    [XmlAttribute("Extra_Item_Unlocked")]
    public string[] Extra_Item_Unlocked = new string[0];

    [XmlAttribute("GameFinished")]
    public bool GameFinished;

    [XmlAttribute("DificultySetting")]
    public int DificultySetting;

}
