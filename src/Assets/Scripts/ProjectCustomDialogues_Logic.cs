/*
 * An XML-serialisable container for per-level dialogue templates. Load deserialises a file into a
 * loader instance. assignObjectToXMLArray builds one placeholder template and then calls
 * createXmlObjectClickNames, which serialises this instance to a path under the current working
 * directory.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;


[XmlRoot("ProjectCustomDialogues_Loaders")]
public class ProjectCustomDialogues_Loader : ScriptableObject
{

    /// <summary>
    /// The list is written as a ProjectCustomDialogues_Templates element that wraps one
    /// ProjectCustomDialogues_Template element per entry.
    /// </summary>
    [XmlArray("ProjectCustomDialogues_Templates"), XmlArrayItem("ProjectCustomDialogues_Template")]
    public List<ProjectCustomDialogues_Template> ProjectCustomDialogues_Templates;
    // Use this for initialization
    void Start()
    {

        ProjectCustomDialogues_Templates = new List<ProjectCustomDialogues_Template>();
    }

    void assignObjectToXMLArray()
    {
        ProjectCustomDialogues_Template dialogueTemplate = new ProjectCustomDialogues_Template();

        dialogueTemplate.LevelName = "C00L00";
        dialogueTemplate.LevelStatus = "Begin";

        // Writing to index 0 works only because the template creates each language array with 100
        // slots.
        dialogueTemplate.ENGGamePlayStoryDialog[0] = "N/A";

        dialogueTemplate.GERGamePlayStoryDialog[0] = "N/A";

        dialogueTemplate.ITAGamePlayStoryDialog[0] = "N/A";

        dialogueTemplate.SPAGamePlayStoryDialog[0] ="N/A";

        dialogueTemplate.FREGamePlayStoryDialog[0] = "N/A";

        // The list must already be non-null here. Adding to a null list throws.
        ProjectCustomDialogues_Templates.Add(dialogueTemplate);

        createXmlObjectClickNames();
    }

    public static ProjectCustomDialogues_Loader Load(string path)
    {
        var serializer = new XmlSerializer(typeof(ProjectCustomDialogues_Loader));
        // FileMode.Open throws if the file is missing. The using block closes the stream even if
        // deserialisation fails.
        using (var stream = new FileStream(path, FileMode.Open))
        {
            return serializer.Deserialize(stream) as ProjectCustomDialogues_Loader;
        }
    }

    void createXmlObjectClickNames()
    {
        var path = System.IO.Path.Combine(Environment.CurrentDirectory, @".\Assets\DataBase\ProjectCustomDialogues.xml");

        var serializer = new XmlSerializer(typeof(ProjectCustomDialogues_Loader));

        // FileMode.Create truncates any existing file, so the previous contents are fully
        // replaced.
        FileStream filestream = new System.IO.FileStream(path, System.IO.FileMode.Create);

        StreamWriter sw = new StreamWriter(filestream, Encoding.UTF8);

        serializer.Serialize((System.IO.TextWriter)sw, this);

        filestream.Close();
    }
}
