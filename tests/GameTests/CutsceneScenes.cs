// The cutscene scenes and the assets a story run loads (engine assets, built as the host holds them): each cutscene
// has its camera with the subtitles (TextMessageParser), the cinematics manager (music, SKIP) and the animated object
// whose clip fires the animation events (a test fires them with Host.SendMessage); its music; its picture in the
// diary.
using UnityEngine;

public static class CutsceneScenes
{
    public static readonly string[] Names = { "CP00L00_cutscene_10", "CP00L00_cutscene_11", "CP00L00_cutscene_12",
        "C00L00_cutscene_00", "C00L00_cutscene_01", "C00L00_cutscene_02", "C01L00_cutscene_03", "C01L01_cutscene_04",
        "C01L02_cutscene_05", "C02L00_cutscene_06", "C02L01_cutscene_07", "C02L02_cutscene_08" };

    public static void Register()
    {
        foreach (string name in Names)
        {
            string picture = name;
            // Every cutscene scene is built by the same Build, so each holds the same camera,
            // manager and animated object.
            Host.RegisterScene(name, Build);
            Host.RegisterAsset("DiaryAssets/" + name, () => new Texture2D(4, 4) { name = picture });
            // The music asset is named from the scene's last two characters, e.g.
            // "C02L00_cutscene_06" gives "scena_06".
            Host.RegisterAsset("scena_" + name.Substring(name.Length - 2), () => new AudioClip());
        }
    }

    private static void Build()
    {
        GameObject camera = BootScenes.Make("MainMenuCameraUtil", null, typeof(Camera), typeof(TextMessageParser));
        // The tag makes this camera Camera.main, which Host.ScreenPointOf uses to aim clicks.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -30f);
        BootScenes.Make("AudioSourceHolder", null, typeof(CinematicsManager));
        GameObject actor = BootScenes.Make("AnimatedObject", null, typeof(MeshRenderer), typeof(AnimatedObjectHandler), typeof(DelayCutscene), typeof(SetRenderQueue));
        Host.AddClip(actor, "cutscene", 30f, WrapMode.Once);
        actor.GetComponent<DelayCutscene>().delayTime = 1f;
        // DiaryTests expects the material's render queue to be back at this value after
        // OnSwitchScripts.
        actor.GetComponent<SetRenderQueue>().queue = 3100;
    }
}
