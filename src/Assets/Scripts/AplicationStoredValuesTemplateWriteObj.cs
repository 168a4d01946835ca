/*
 * Reads and writes the settings list as XML, with root AplicationStoredValuesTemplateWriteObjs and
 * entries under AplicationStoredValuesTemplates. Load deserializes a whole object from a given
 * path. The two writers serialize the current instance over either a fixed file under the working
 * directory or a path the caller passes. assignObjectToXMLArray appends one entry of default
 * values, so the list must already exist.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
[XmlRoot("AplicationStoredValuesTemplateWriteObjs")]
public class AplicationStoredValuesTemplateWriteObj : UnityEngine.ScriptableObject
{
    [XmlArrayItem("AplicationStoredValuesTemplate")]
    [XmlArray("AplicationStoredValuesTemplates")]
    public System.Collections.Generic.List<AplicationStoredValuesTemplate> AplicationStoredValuesTemplates;
    private void Start()
    {
    }
    private void assignObjectToXMLArray()
    {
        AplicationStoredValuesTemplate template = new AplicationStoredValuesTemplate();
        template.AppFXVolume = 1;
        template.AppSoundVolume = 1;
        template.AppGammaCorrection = 0.5f;
        template.AppContrastCorrection = 0;
        template.AppQualitySettings = 5;
        template.AppLanguageSetting = "ENG";
        template.AppCursor = true;
        template.AppWideScreen = true;
        template.AppFullScreen = true;
        this.AplicationStoredValuesTemplates.Add(template);
    }
    public static AplicationStoredValuesTemplateWriteObj Load(string path)
    {
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AplicationStoredValuesTemplateWriteObj));
        using ( System.IO.FileStream fileStream = new System.IO.FileStream(path, FileMode.Open) )
        {
            // FileMode.Open requires the file to already exist at the path.
            return serializer.Deserialize(fileStream) as AplicationStoredValuesTemplateWriteObj;
        }
    }
    private void createXmlObjectClickNames()
    {
        string filePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, ".\\Assets\\DataBase\\AplicationStoredValues.xml");
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AplicationStoredValuesTemplateWriteObj));
        // FileMode.Create overwrites any existing file at this path.
        System.IO.FileStream fileStream = new System.IO.FileStream(filePath, FileMode.Create);
        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8);
        serializer.Serialize(streamWriter, this);
        fileStream.Close();
    }
    public void modifyXMLObject(AplicationStoredValuesTemplateWriteObj arg1_aplicationStoredValues_Holder, string arg1_fileName)
    {
        // Writes the holder passed in, not this instance, to the given file name.
        arg1_aplicationStoredValues_Holder.modifyXmlObjectClickNames(arg1_fileName);
    }
    public void modifyXmlObjectClickNames(string arg1xmlDefinition)
    {
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AplicationStoredValuesTemplateWriteObj));
        System.IO.FileStream fileStream = new System.IO.FileStream(arg1xmlDefinition, FileMode.Create);
        System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8);
        serializer.Serialize(streamWriter, this);
        fileStream.Close();
    }
}
