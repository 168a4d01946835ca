/*
 * On start, makes sure each listed bundled XML text resource has a copy under
 * Application.persistentDataPath. It writes the bundled text only when the file cannot be opened,
 * so files already on disk are kept. Update then reads the stored application settings and
 * publishes them through static fields for other scripts. The static thisValueLoaded flag keeps
 * that read to once per run, even if the scene loads again.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class SplashScreenDetectAndSetFullScreen : MonoBehaviour
{
    bool filesPresent;
    /// <summary>
    /// Static, so after the first successful read it stays true for the rest of the run.
    /// </summary>
    public static bool thisValueLoaded;
    AplicationStoredValuesTemplateWriteObj aplicationValuesObject;
    /// gamma
    public static float GamaCorrection;
    public static float ContrastCorrection;
    public static float QualitySettings;
    public static string LanguageSetting;
    public static bool Cursor;
    public static bool fullScreen;
    public static bool wide;
    public static float localFxVolume;
    public static float localSoundVolume;
    
    void Start () 
    {
        CheckAndCopyHiddenObjectLevel_Templates();
    }

    void Update()
    {
        // Retried every frame until Load returns a non-null object; only the first template entry
        // is read.
        if (!thisValueLoaded && filesPresent)
        {
            aplicationValuesObject = ReadAplicationStoredValues();
            if (aplicationValuesObject != null)
            {
                localFxVolume = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppFXVolume;
                localSoundVolume = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppSoundVolume;
                /// gamma
                GamaCorrection = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppGammaCorrection;
                ContrastCorrection = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppContrastCorrection;
                QualitySettings = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppQualitySettings;
                LanguageSetting = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppLanguageSetting;
                Cursor = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppCursor;
                wide = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppWideScreen;
                // Both sides must exceed 1024×768; e.g. a 1024×768 display fails the strict test
                // and is always set to full screen.
                if (Screen.currentResolution.width > 1024 && Screen.currentResolution.height > 768)
                {
                    fullScreen = aplicationValuesObject.AplicationStoredValuesTemplates[0].AppFullScreen;
                }
                else
                {
                    fullScreen = true;
                }
                thisValueLoaded = true;
            }
        }
        
    }
    void CheckAndCopyHiddenObjectLevel_Templates()
    {
        string[] Folder_Hidden_Object_Level_Templates = { "AplicationStoredValues",
"C00L00","C00L01","C00L02" ,"C01L00","C01L01","C01L02" ,"C02L00","C02L01","C02L02"
,"ProjectCustomDialogues"
};

        for (int m = 0; m < Folder_Hidden_Object_Level_Templates.Length; m++)
        {
            TextAsset txt = (TextAsset)Resources.Load(@"" + Folder_Hidden_Object_Level_Templates[m]);
            string filePath = Application.persistentDataPath + @"/" + txt.name + ".xml";


            try
            {
                // FileMode.Open throws when the file does not exist; any failure to open, not only
                // a missing file, leads to the bundled text being written to the path.
                FileStream fs = new FileStream(filePath, FileMode.Open);
                fs.Close();
            }
            catch
            {
                StreamWriter sw = null;
                sw = File.CreateText(filePath);
                sw.WriteLine(txt.text);
                sw.Close();
            }
        }
        // Set only after every file has been checked, which lets Update start reading.
        filesPresent = true;
    }
    internal static AplicationStoredValuesTemplateWriteObj ReadAplicationStoredValues()
    {
        string destination = Application.persistentDataPath + "/AplicationStoredValues.xml";
        return AplicationStoredValuesTemplateWriteObj.Load(destination);
    }
}
