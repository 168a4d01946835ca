/*
 * Holds tuning values for one level at one difficulty: level name, counts of active random objects
 * and pairs, and hint, mouse-penalty and skip timings. All are serialized as XML attributes.
 */
using System.Xml.Serialization;
public class BalancingDificultyTemplate
{
    [XmlAttribute("Difficulty")]
    public int Difficulty;
    [XmlAttribute("LevelName")]
    public string LevelName;
    [XmlAttribute("ActiveRandomObjCount")]
    public int ActiveRandomObjCount;
    [XmlAttribute("ActiveRandomPairObjCount")]
    public int ActiveRandomPairObjCount;
    [XmlAttribute("HintLoadingTime")]
    public float HintLoadingTime;
    [XmlAttribute("MousePenaltyLength")]
    public float MousePenaltyLength;
    [XmlAttribute("SkipLoadingTime")]
    public float SkipLoadingTime;
}
