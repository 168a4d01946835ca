/*
 * A location-to-destinations table stored as XML. StartThis loads the bundled
 * "ProjectLocationAndDestinationSetup" TextAsset and copies its text into the persistent data path
 * only when that file cannot be opened, so the first run seeds the writable copy and later runs
 * leave it alone. Load deserialises such a file. assignObjectToXMLArray and
 * createXmlXMLWriteLevelOrder build one hard-coded entry and serialise this instance to a path
 * under the working directory.
 */
using UnityEngine;

using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;


[XmlRoot("ProjectLocationAndDestinationSetup_Loaders")]
public class ProjectLocationAndDestinationSetup_Loader : ScriptableObject
{
    public TextAsset xmlDefinition; 
    private string fileName;
    
    [XmlArray("ProjectLocationAndDestinationSetup_TemplateList"), XmlArrayItem("ProjectLocationAndDestinationSetup_Template")]
    public List<ProjectLocationAndDestinationSetup_Template> ProjectLocationAndDestinationSetup_TemplateList;
    // Use this for initialization
    public void StartThis()
    {
        // The resource must exist and be a TextAsset. If Resources.Load returns null, the next
        // line throws when it reads .name.
        xmlDefinition = (TextAsset)Resources.Load("ProjectLocationAndDestinationSetup");

        // The asset's name is the last segment of the resource path, so this gives
        // "<persistentDataPath>/ProjectLocationAndDestinationSetup.xml".
        fileName = Application.persistentDataPath + "/" + xmlDefinition.name + ".xml";

        // Opening and then closing the stream is only an existence test. Any exception from the
        // open, not just a missing file, leads to the template being written.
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
        ProjectLocationAndDestinationSetup_Template projectLocationAndDestinationSetup_Template = new ProjectLocationAndDestinationSetup_Template();

        projectLocationAndDestinationSetup_Template.CurrentLocation = "C00L00";

            // PosibleDestinations is created with 5 slots, so indices 0 to 4 fit. A sixth entry
            // would throw IndexOutOfRangeException.
            projectLocationAndDestinationSetup_Template.PosibleDestinations[0] = "MiniGame_00";
            projectLocationAndDestinationSetup_Template.PosibleDestinations[1] = "C00L01";
            projectLocationAndDestinationSetup_Template.PosibleDestinations[2] = "MiniGame_01";
            projectLocationAndDestinationSetup_Template.PosibleDestinations[3] = "C00L02";
            projectLocationAndDestinationSetup_Template.PosibleDestinations[4] = "MiniGame_02";

        // Requires ProjectLocationAndDestinationSetup_TemplateList to be non-null, because adding
        // to a null list throws.
        ProjectLocationAndDestinationSetup_TemplateList.Add(projectLocationAndDestinationSetup_Template);
    }

    public static ProjectLocationAndDestinationSetup_Loader Load(string path)
    {
        var serializer = new XmlSerializer(typeof(ProjectLocationAndDestinationSetup_Loader));
        using (var stream = new FileStream(path, FileMode.Open))
        {
            return serializer.Deserialize(stream) as ProjectLocationAndDestinationSetup_Loader;
        }
    }

    void createXmlXMLWriteLevelOrder()
    {
        var path = System.IO.Path.Combine(Environment.CurrentDirectory, @".\Assets\DataBase\ProjectLocationAndDestinationSetup.xml");

        var serializer = new XmlSerializer(typeof(ProjectLocationAndDestinationSetup_Loader));

        FileStream filestream = new System.IO.FileStream(path, System.IO.FileMode.Create);

        StreamWriter sw = new StreamWriter(filestream, Encoding.UTF8);

        serializer.Serialize(sw, this);

        filestream.Close();
    }

    StreamWriter fileWriter; 
    
	void createXMLTemplate()
    {
        // File.CreateText creates or overwrites the file. WriteLine copies the bundled XML text
        // exactly and adds one trailing newline.
        fileWriter = File.CreateText(fileName);
        
        fileWriter.WriteLine(xmlDefinition.text);
        fileWriter.Close();
	}
}




public class ProjectLocationAndDestinationSetup_Template
{
    [XmlAttribute("CurrentLocation")]
    public string CurrentLocation;

    [XmlAttribute("PosibleDestinations")]
    public string[] PosibleDestinations = new string[5];

}
