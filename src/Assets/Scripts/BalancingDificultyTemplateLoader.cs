/*
 * Builds, writes and reads the XML file of per-level difficulty settings. Start replaces the list
 * with a new one, fills it through assign, and then serializes this object to a fixed file under
 * the working directory, overwriting its content. Load reads such a file back into a new loader.
 * The root element is BalancingDificultyTemplateLoaders, and entries sit inside
 * BalancingDificultyTemplates.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
[XmlRoot("BalancingDificultyTemplateLoaders")]
public class BalancingDificultyTemplateLoader : UnityEngine.ScriptableObject
{
    [XmlArrayItem("BalancingDificultyTemplate")]
    [XmlArray("BalancingDificultyTemplates")]
    public System.Collections.Generic.List<BalancingDificultyTemplate> BalancingDificultyTemplates;
    public void Start()
    {
        this.BalancingDificultyTemplates=new System.Collections.Generic.List<BalancingDificultyTemplate>();
        this.assign();
        this.createXMLTemplate();
    }
    private void assign()
    {
        int levelIndex;
        BalancingDificultyTemplate template;
        int difficulty;
        // 3 difficulties times 9 entries gives 27 templates. All share level name "C00L00", the
        // same counts and the same times; only Difficulty differs between groups.
        for ( difficulty = 0; difficulty < 3; difficulty++ )
        {
            levelIndex = 0;
            while ( levelIndex < 9 )
            {
                template = new BalancingDificultyTemplate();
                template.LevelName = "C00L00";
                template.ActiveRandomObjCount = 10;
                template.ActiveRandomPairObjCount = 10;
                template.Difficulty = difficulty;
                template.HintLoadingTime = 15;
                template.MousePenaltyLength = 3;
                template.SkipLoadingTime = 20;
                this.BalancingDificultyTemplates.Add(template);
                levelIndex++;
            }
        }
    }
    private void createXMLTemplate()
    {
        // The relative segment is joined to the working directory, so the file lands under
        // Assets\DataBase only when the process runs from the project folder.
        string filePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, ".\\Assets\\DataBase\\BalancingDificultyTemplateXML.xml");
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(BalancingDificultyTemplateLoader));
        System.IO.FileStream fileStream = new System.IO.FileStream(filePath, FileMode.Create);
        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8);
        serializer.Serialize(streamWriter, this);
        fileStream.Close();
    }
    public static BalancingDificultyTemplateLoader Load(string path)
    {
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(BalancingDificultyTemplateLoader));
        using ( System.IO.FileStream fileStream = new System.IO.FileStream(path, FileMode.Open) )
        {
            return serializer.Deserialize(fileStream) as BalancingDificultyTemplateLoader;
        }
    }
}
