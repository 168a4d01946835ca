/*
 * Scans the loaded scene for objects whose names follow an underscore-separated pattern, builds
 * one template per distinct clickable object, and writes the list to an XML file named after the
 * level. Start resets the list and calls parseRoomObjects. That method takes the level name from a
 * "LevelHolder_" object and collects the third name segment of each "clickMe" object, skipping
 * names already collected. After every object has been visited it calls createXmlObjectClickNames.
 * assignObjectToXMLArray reads the shared tempSplitString, so it must run straight after that
 * field is set. Load reads such a file back with the same serializer type.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Text;

[XmlRoot("HiddenObjectLevel_Loaders")]
public class HiddenObjectLevel_Loader : ScriptableObject
{
    [XmlArray("HiddenObjectLevel_Templates")]
    [XmlArrayItem("HiddenObjectLevel_Template")]
    public List<HiddenObjectLevel_Template> HiddenObjectLevel_Templates;
    /// <summary>
    /// Split name of the clickMe object being processed; assignObjectToXMLArray takes its third
    /// element from here rather than from a parameter.
    /// </summary>
    string[] tempSplitString;
    /// <summary>
    /// Overwritten by each LevelHolder_ object found, so the last one seen names the output file.
    /// </summary>
    string levelName;

    // Use this for initialization
    void Start () {
        HiddenObjectLevel_Templates = new List<HiddenObjectLevel_Template>();
        parseRoomObjects();
    }

    void parseRoomObjects()
    {

        GameObject[] gos = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (var go in gos)
        {
            string targetLevel = "LevelHolder_";
            int levelPositionInt = go.name.IndexOf(targetLevel);
            // IndexOf returning 0 means the name starts with the prefix, e.g. "LevelHolder_Attic"
            // yields levelName "Attic".
            if (levelPositionInt == 0)
            {
                string[] levelNameSplitString = go.name.Split('_');
                levelName = levelNameSplitString[1];
            }
            string target = "clickMe";
            int positionInt = go.name.IndexOf(target);
            if (positionInt == 0)
            {
                // For "clickMe_1_Lamp" the third segment "Lamp" is the key; a name with fewer than
                // two underscores throws IndexOutOfRangeException here.
                tempSplitString = go.name.Split('_');
                string goName = tempSplitString[2];
                if(HiddenObjectLevel_Templates.Count > 0)
                {
                    bool nameAlreasyExists = false;
                    // Trace with one template and a new name: at i0=0 there is no match and 0>=0,
                    // so a template is added and Count becomes 2; at i0=1 the new entry matches
                    // itself and the loop exits without adding again.
                    for(int i0=0;i0<HiddenObjectLevel_Templates.Count;i0++)
                    {
                        if(HiddenObjectLevel_Templates[i0].ENGGuiName==goName)
                        {
                            nameAlreasyExists = true;
                            // Jumps the counter past the end to stop the loop once a match is
                            // found.
                            i0 = HiddenObjectLevel_Templates.Count+1;
                        }
                        // Only on the last index, with no match seen, is the object added.
                        if(i0>=HiddenObjectLevel_Templates.Count-1 && nameAlreasyExists==false)
                        {   
                            assignObjectToXMLArray();
                        }
                    }
                }
                else{
                    assignObjectToXMLArray();
                }

            }
        }
        createXmlObjectClickNames();
    }

    void assignObjectToXMLArray()
    {
        // The dialog arrays are preallocated with 100 entries, so the writes to index 0 below do
        // not throw; all text fields get placeholders.
        HiddenObjectLevel_Template tempHiddenObjectStructure = new HiddenObjectLevel_Template();
        tempHiddenObjectStructure.ENGGuiName = tempSplitString[2];
        tempHiddenObjectStructure.GERGuiName = "GERValue text";
        tempHiddenObjectStructure.ITAGuiName = "ITAValue text";
        tempHiddenObjectStructure.SPAGuiName = "SPAValue text";
        tempHiddenObjectStructure.FREGuiName = "FREValue text";
        tempHiddenObjectStructure.GamePlayStoryDialogSender[0] = "Caroline";
        tempHiddenObjectStructure.GamePlayStoryDialogReciever[0] = "N/A";
        tempHiddenObjectStructure.ENGGamePlayStoryDialog[0] = "N/A";
        tempHiddenObjectStructure.GERGamePlayStoryDialog[0] = "N/A";
        tempHiddenObjectStructure.ITAGamePlayStoryDialog[0] = "N/A";
        tempHiddenObjectStructure.SPAGamePlayStoryDialog[0] = "N/A";
        tempHiddenObjectStructure.FREGamePlayStoryDialog[0] = "N/A";
        tempHiddenObjectStructure.ShapeRepresentation = false;
        tempHiddenObjectStructure.LevelTrigger = "N/A";
        HiddenObjectLevel_Templates.Add(tempHiddenObjectStructure);
    }

    /// <summary>
    /// Opens an existing file; FileMode.Open throws if the path is missing.
    /// </summary>
    public static HiddenObjectLevel_Loader Load(string path)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(HiddenObjectLevel_Loader));
        using (FileStream stream = new FileStream(path, FileMode.Open))
        {
            return serializer.Deserialize(stream) as HiddenObjectLevel_Loader;
        }
    }

    void createXmlObjectClickNames() {
        // Relative to the process working directory; FileMode.Create replaces any existing file
        // for this level.
        string filePath = Path.Combine (Environment.CurrentDirectory,@".\Assets\DataBase\" + levelName+ ".xml");
        XmlSerializer serializer = new XmlSerializer(typeof(HiddenObjectLevel_Loader));
        FileStream stream = new FileStream(filePath, FileMode.Create);
        StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);   // 开数据流  
        serializer.Serialize(sw, this);
        stream.Close();
        Debug.Log("Data Base Level: " + levelName + " done.");
    }
}

/// <summary>
/// One hidden object's display names in five languages, plus dialog arrays fixed at 100 entries
/// each.
/// </summary>
public class HiddenObjectLevel_Template {
    [XmlAttribute("ENGGuiName")]
    public string ENGGuiName;

    [XmlAttribute("GERGuiName")]
    public string GERGuiName;

    [XmlAttribute("ITAGuiName")]
    public string ITAGuiName;

    [XmlAttribute("SPAGuiName")]
    public string SPAGuiName;

    [XmlAttribute("FREGuiName")]
    public string FREGuiName;

    [XmlAttribute("ShapeRepresentation")]
    public bool ShapeRepresentation;

    [XmlAttribute("LevelTrigger")]
    public string LevelTrigger;

    [XmlAttribute("GamePlayStoryDialogSender")]
    public string[] GamePlayStoryDialogSender = new string[100];
    
    [XmlAttribute("GamePlayStoryDialogReciever")]
    public string[] GamePlayStoryDialogReciever = new string[100];
    
    [XmlAttribute("ENGGamePlayStoryDialog")]
    public string[] ENGGamePlayStoryDialog = new string[100];
    
    [XmlAttribute("GERGamePlayStoryDialog")]
    public string[] GERGamePlayStoryDialog = new string[100];
    
    [XmlAttribute("ITAGamePlayStoryDialog")]
    public string[] ITAGamePlayStoryDialog = new string[100];
    
    [XmlAttribute("SPAGamePlayStoryDialog")]
    public string[] SPAGamePlayStoryDialog = new string[100];
    
    [XmlAttribute("FREGamePlayStoryDialog")]
    public string[] FREGamePlayStoryDialog = new string[100];
}
