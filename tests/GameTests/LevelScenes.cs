// The hidden-object level scenes and the prefabs and fonts the levels load, as the host holds them (engine assets):
// only the objects the level scripts look up.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class LevelScenes
{
    public static void Register()
    {
        Host.RegisterScene("CP00L00", () => Level("CP00L00", 22, 1, "Axe", "Candle Kettle Lantern"));
        Host.RegisterScene("C00L00", () => Level("C00L00", 21, 2, "Logbook Amulet", "Compass Telescope Lamp"));
        Host.RegisterScene("C00L00A", () => Level("C00L00A", 17, 1, "Gear", "Wrench Chain Bucket"));
        Host.RegisterScene("C01L00", () => Level("C01L00", 39, 4, "Cellar+door", "Pot Ladle Garlic"));
        Host.RegisterPrefab("torlenor/CubPtBifa", () => new GameObject("CubPtBifa"));
        Host.RegisterPrefab("torlenor/CubPentruXInGUI", () => new GameObject("CubPentruXInGUI"));
        foreach (string font in new[] { "BRITANIC_Obj_Found", "BRITANIC_Obj_Not_Found", "BRITANIC_Quest_Obj_Not_Found" })
            Host.RegisterAsset(font, () => new Font { name = font });
    }

    // A level seen from z = -30: its room, and under its holder container 00 (closed in front of opened), the quest
    // objects and random objects of its XML (quests first), more random objects up to 'randoms' and pair groups.
    private static void Level(string level, int randoms, int pairGroups, string quests, string xmlRandoms)
    {
        // The XML names come first; further objects are named by index, so i = 12 gives ThingB2.
        string[] names = xmlRandoms.Split(' ');
        BootScenes.Make("RoomBackground", null).transform.localScale = new Vector3(19.2f, 10.8f, 1f);
        GameObject holder = BootScenes.Make("LevelHolder_" + level, null, typeof(ClickOnOpenCloseObject_00));
        CameraFrame();
        int slot = 0;
        // x reads slot before slot++ in y, so the arguments keep this order. The grid is 9 a row,
        // 3 apart: slot 10 is at (-9, 4).
        Func<string, GameObject> place = name => BootScenes.Box(name, holder, -12f + slot % 9 * 3f, 1f + slot++ / 9 * 3f, 0f, 1f, 1f);
        place("clickMe_Object_Closed_00");
        // Slot 1 is at x -9; moved 3 left it shares the closed piece's x -12, 0.05 behind it.
        place("clickMe_Object_Opened_00").transform.position += new Vector3(-3f, 0f, 0.05f);
        foreach (string quest in quests.Split(' '))
            place("clickMe_questObj_" + quest);
        for (int i = 0; i < randoms; i++)
            place("clickMe_randomObj_" + (i < names.Length ? names[i] : "Thing" + (char)('A' + i / 10) + i % 10));
        for (int i = 0; i < pairGroups * 2; i++)
            place("clickMe_randomPairObj_" + "Glove Sock Boot Mitten".Split(' ')[i / 2] + "_" + i % 2);
        // the cabin's stove: its door and wood fade and its smoke starts once the axe is found
        foreach (string name in new[] { "Animation_Soba_Usa_Deschisa", "Animation_Lemne", "Triggered_Smoke", "Triggered_Smoke2" })
            if (level == "CP00L00")
                BootScenes.Make(name, null, typeof(MeshRenderer), typeof(ParticleSystem));
    }

    // The camera's view frame at z = -30, kept on the camera by the camera scripts.
    public static void CameraFrame()
    {
        GameObject frame = BootScenes.Make("ColiderMainCamera", null);
        frame.transform.position = new Vector3(0f, 0f, -30f);
        BootScenes.Make("BackGroundBorderLeft", frame).transform.localPosition = new Vector3(-7.21f, 0f, 0f);
        BootScenes.Make("BackGroundBorderRight", frame).transform.localPosition = new Vector3(7.21f, 0f, 0f);
        BootScenes.Make("BackGroundBorderUp", frame).transform.localPosition = new Vector3(0f, 5.3475f, 0f);
        BootScenes.Make("BackGroundBorderDown", frame).transform.localPosition = new Vector3(0f, -5.3475f, 0f);
    }

    // Clicks the object; if it tells its story, goes through the dialogue.
    public static void Click(string objectName)
    {
        Host.ClickObject(GameObject.Find(objectName));
        // Only a click that opened a dialogue goes through one.
        if (DialogueManager.thisEnabled)
            Game.Dialogue();
    }

    // Ann's save of the level: its objects as the game saved them.
    public static List<ProjectHiddenObjectLevel_Template> Saved(string level)
    {
        // The save file is named after the profile, Ann, and the level.
        return ProjectHiddenObjectLevel_Loader.Load(Path.Combine(Application.persistentDataPath, "Ann_" + level + ".xml")).ProjectHiddenObjectLevel_TemplateList;
    }
}
