/*
 * Keeps a per-user, per-level XML record of which clickable objects in a scene are found or
 * opened. StartThis builds the file name, fills the list from scene objects whose names contain
 * "clickMe_", and writes the file immediately. Load reads such a file back, and modifyXMLObject
 * saves a given loader to a given path. Each object is stored as a
 * ProjectHiddenObjectLevel_Template row.
 */
using UnityEngine;

using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;


[XmlRoot("ProjectHiddenObjectLevel_Loaders")]
public class ProjectHiddenObjectLevel_Loader : ScriptableObject
{
    [XmlArray("ProjectHiddenObjectLevel_TemplateList"), XmlArrayItem("ProjectHiddenObjectLevel_Template")]
    public List<ProjectHiddenObjectLevel_Template> ProjectHiddenObjectLevel_TemplateList;

    /// <summary>
    /// Set only by StartThis and used by createXmlXMLWriteLevelOrder. As a private field it is not
    /// serialised, so instances returned by Load have it null.
    /// </summary>
    private string fileName;

    // Use this for initialization
    public void StartThis(string arg1_UserName, string arg2_LevelName, List<GameObject> arg3_LevelObjectList)
    {

        // For example, user "u1" and level "C00L01" give "<persistentDataPath>/u1_C00L01.xml".
        fileName = Application.persistentDataPath + "/" + arg1_UserName + "_" + arg2_LevelName + ".xml";

        // The list is rebuilt from scratch, and the write below uses FileMode.Create. So StartThis
        // replaces any existing file for this user and level with every object marked not found.
        ProjectHiddenObjectLevel_TemplateList = new List<ProjectHiddenObjectLevel_Template>();

        assignObjectToXMLArray(arg3_LevelObjectList);

        createXmlXMLWriteLevelOrder();
    }

    void assignObjectToXMLArray(List<GameObject> arg3_LevelObjectList)
    {
        for (int i = 0; i < arg3_LevelObjectList.Count; i++)
        {
            // Matching is by substring, so any object whose name contains "clickMe_" gets a row,
            // and every row starts with ObjectFound false.
            if (arg3_LevelObjectList[i].name.Contains("clickMe_"))
            {
                ProjectHiddenObjectLevel_Template projectHiddenObjectLevel_Template = new ProjectHiddenObjectLevel_Template();
                projectHiddenObjectLevel_Template.ObjectName = arg3_LevelObjectList[i].name;
                projectHiddenObjectLevel_Template.ObjectFound = false;

                // Only names containing "clickMe_Object_Opened_" are marked opened. A name such as
                // "clickMe_Object_Closed_x" gets ObjectOpened false.
                if (arg3_LevelObjectList[i].name.Contains("clickMe_Object_Opened_"))
                {
                    projectHiddenObjectLevel_Template.ObjectOpened = true;
                }
                else
                    projectHiddenObjectLevel_Template.ObjectOpened = false;

                ProjectHiddenObjectLevel_TemplateList.Add(projectHiddenObjectLevel_Template);
            }
        }
    }

    public static ProjectHiddenObjectLevel_Loader Load(string path)
    {
        var serializer = new XmlSerializer(typeof(ProjectHiddenObjectLevel_Loader));
        using (var stream = new FileStream(path, FileMode.Open))
        {
            return serializer.Deserialize(stream) as ProjectHiddenObjectLevel_Loader;
        }
    }

    void createXmlXMLWriteLevelOrder()
    {
        var path = fileName;

        var serializer = new XmlSerializer(typeof(ProjectHiddenObjectLevel_Loader));

        FileStream filestream = new System.IO.FileStream(path, System.IO.FileMode.Create);

        StreamWriter sw = new StreamWriter(filestream, Encoding.UTF8);

        serializer.Serialize((System.IO.TextWriter)sw, this);

        filestream.Close();
    }

    /// <summary>
    /// Saves the loader passed in, not this instance, to the given file name. This instance only
    /// serves as the caller.
    /// </summary>
    public void modifyXMLObject(ProjectHiddenObjectLevel_Loader arg1_projectUserDetails_Holder, string arg1_fileName)
    {
        arg1_projectUserDetails_Holder.saveXMLObject(arg1_fileName);
    }

    void saveXMLObject(string arg0_fileName)
    {
        var serializer = new XmlSerializer(typeof(ProjectHiddenObjectLevel_Loader));

        // FileMode.Create overwrites the target, so the file then holds exactly the argument
        // loader's list.
        FileStream filestream = new System.IO.FileStream(arg0_fileName, System.IO.FileMode.Create);

        StreamWriter sw = new StreamWriter(filestream, Encoding.UTF8);

        serializer.Serialize((System.IO.TextWriter)sw, this);

        filestream.Close();
    }

}



/// <summary>
/// One row per clickable scene object: its full name plus found and opened flags, all serialised as
/// XML attributes.
/// </summary>
public class ProjectHiddenObjectLevel_Template
{
    [XmlAttribute("ObjectName")]
    public string ObjectName;

    [XmlAttribute("ObjectFound")]
    public bool ObjectFound;
        
    [XmlAttribute("ObjectOpened")]
    public bool ObjectOpened;

}
