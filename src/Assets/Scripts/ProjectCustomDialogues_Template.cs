/*
 * One dialogue record for a level name and level status, holding five language arrays of story
 * lines, all written as XML attributes.
 */
using UnityEngine;

using System.Xml.Serialization;

public class ProjectCustomDialogues_Template
{
    [XmlAttribute("LevelName")]
    public string LevelName;

    [XmlAttribute("LevelStatus")]
    public string LevelStatus;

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
