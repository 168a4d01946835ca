/*
 * Parses the whole XML asset once, on the first read of TextMessagesList, and keeps the entries of
 * the loaded level until the level name changes, when it filters again. The list it returns is
 * never empty: a level with no entry gets one that holds no messages.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

// On "MainMenuCameraUtil": the subtitles of the cutscenes, read from Resources/CutsceneTextMessages.xml.
// TextMessagesList[0] holds the messages of the cutscene now loaded; AnimatedObjectHandler shows their
// ObjClickNamesClasses[i].eng one after the other.
public class TextMessageParser : MonoBehaviour
{
    private const string TextMessagesFile = "CutsceneTextMessages";

    private List<TextMessagesClass> allTextMessages;
    private List<TextMessagesClass> levelTextMessages;
    private string levelTextMessagesName;

    public List<TextMessagesClass> TextMessagesList
    {
        get
        {
            if (levelTextMessages == null || levelTextMessagesName != Application.loadedLevelName)
            {
                SelectLevelTextMessages(Application.loadedLevelName);
            }
            return levelTextMessages;
        }
    }

    private void SelectLevelTextMessages(string arg0_levelName)
    {
        if (allTextMessages == null)
        {
            allTextMessages = LoadTextMessages();
        }

        // Keeps every entry of the level in file order, so with duplicate LevelName values
        // TextMessagesList[0] is the first of them.
        levelTextMessages = allTextMessages.FindAll(delegate(TextMessagesClass messages) { return messages.LevelName == arg0_levelName; });
        if (levelTextMessages.Count == 0)
        {
            TextMessagesClass noMessages = new TextMessagesClass();
            noMessages.LevelName = arg0_levelName;
            levelTextMessages.Add(noMessages);
        }
        levelTextMessagesName = arg0_levelName;
    }

    private static List<TextMessagesClass> LoadTextMessages()
    {
        TextAsset xml = (TextAsset)Resources.Load(TextMessagesFile);
        // Items of the root list take the element name of their type, so the file is a
        // TextMessages root holding TextMessagesClass elements, each with a LevelName attribute
        // and an ObjClickNamesClasses element of ObjClickNamesClass items with an eng attribute.
        XmlSerializer serializer = new XmlSerializer(typeof(List<TextMessagesClass>), new XmlRootAttribute("TextMessages"));
        using (StringReader reader = new StringReader(xml.text))
        {
            return (List<TextMessagesClass>)serializer.Deserialize(reader);
        }
    }
}

// The messages of one cutscene.
public class TextMessagesClass
{
    [XmlAttribute("LevelName")]
    public string LevelName;

    [XmlArray("ObjClickNamesClasses"), XmlArrayItem("ObjClickNamesClass")]
    public List<ObjClickNamesClass> ObjClickNamesClasses = new List<ObjClickNamesClass>();
}

// One subtitle line.
public class ObjClickNamesClass
{
    [XmlAttribute("eng")]
    public string eng;
}
