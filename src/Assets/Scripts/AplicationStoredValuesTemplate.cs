/*
 * Holds one set of stored application settings: volumes, picture corrections, quality level,
 * language code, and cursor and screen-mode switches. XmlSerializer writes each one as an
 * attribute of the same name.
 */
using System.Xml.Serialization;
public class AplicationStoredValuesTemplate
{
    [XmlAttribute("AppFXVolume")]
    public float AppFXVolume;
    [XmlAttribute("AppSoundVolume")]
    public float AppSoundVolume;
    [XmlAttribute("AppGammaCorrection")]
    public float AppGammaCorrection;
    [XmlAttribute("AppContrastCorrection")]
    public float AppContrastCorrection;
    [XmlAttribute("AppQualitySettings")]
    public float AppQualitySettings;
    [XmlAttribute("AppLanguageSetting")]
    public string AppLanguageSetting;
    [XmlAttribute("AppCursor")]
    public bool AppCursor;
    [XmlAttribute("AppWideScreen")]
    public bool AppWideScreen;
    [XmlAttribute("AppFullScreen")]
    public bool AppFullScreen;
}
