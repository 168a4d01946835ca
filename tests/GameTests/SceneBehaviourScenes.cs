// Test scenes for the camera, sound and scene-behaviour jobs (scenes are engine assets): a hidden-object level with
// only the objects those scripts look up.
using UnityEngine;

public static class SceneBehaviourScenes
{
    public const string Level = "CP00L01A";

    public static void Register()
    {
        Host.RegisterScene(Level, BuildLevel);
    }

    // A returning player (Ann, saved at the level unless another location is given) with these options saved by an
    // earlier run (windowed 4:3), booted to the main menu.
    public static void Boot(float music, float effects, bool fullScreen = false, string location = Level)
    {
        // The volumes are written with the current culture, so a fractional value would get a
        // comma under a comma culture. EnterLevel passes 1, which is written alike in either
        // culture.
        Game.BootPlayer(location, settings: "<AplicationStoredValuesTemplateWriteObjs><AplicationStoredValuesTemplates>"
            + "<AplicationStoredValuesTemplate AppFXVolume=\"" + effects + "\" AppSoundVolume=\"" + music + "\" AppGammaCorrection=\"0.5\" AppContrastCorrection=\"0.2\""
            + " AppQualitySettings=\"5\" AppLanguageSetting=\"ENG\" AppCursor=\"true\" AppWideScreen=\"false\" AppFullScreen=\"" + fullScreen.ToString().ToLower() + "\" />"
            + "</AplicationStoredValuesTemplates></AplicationStoredValuesTemplateWriteObjs>");
    }

    // Boots and enters the level as OpenWorldGameManager does when a level is ready (LoadNextGameLevel,
    // ShowHideGlobalObjects, SwichMainCameraScripts); not through Play, whose hidden-object play these jobs do not test.
    // The player's steps on the main menu, if any, come first.
    public static GameObject EnterLevel(bool fullScreen = false, System.Action atMenu = null)
    {
        Boot(1f, 1f, fullScreen);
        atMenu?.Invoke();
        // Looked up on the menu and used again once the level is loaded.
        GameObject camera = GameObject.Find("Main Camera");
        // Set before the load, in the order OpenWorldGameManager uses.
        GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().loadedLevelName = Level;
        Application.LoadLevel(Level);
        Host.Frame();
        camera.camera.enabled = true;
        camera.transform.Find("GUIPannelHolder").gameObject.SetActiveRecursively(true);
        camera.GetComponent<MoveSlideCamera03>().enabled = camera.GetComponent<ZoomInOut03>().enabled = camera.GetComponent<CameraCollisionAdjust>().enabled = true;
        // Gives the level's scripts time to start before the test acts.
        Host.Seconds(1.5f);
        return camera;
    }

    private static void BuildLevel()
    {
        GameObject level = BootScenes.Make("LevelHolder_" + Level, null, typeof(ClickOnOpenCloseObject_00));
        // It is 19.2 wide, so the room runs from -9.6 to 9.6, the edges the camera tests check
        // against. At z 1 it lies behind the objects.
        BootScenes.Box("RoomBackground", level, 0f, 0f, 1f, 19.2f, 10.7f);
        LevelScenes.CameraFrame();

        BootScenes.Box("clickMe_Object_Closed_00", level, -5f, 0f, 0f, 2f, 2f);
        // the opened container at the scene's root, with no parent
        BootScenes.Box("clickMe_Object_Opened_00", null, -5f, 0f, 0.5f, 2f, 2f).renderer.material.color = new Color(1f, 1f, 1f, 0f);
        BootScenes.Make("Smoke", level, typeof(MeshRenderer), typeof(AnimationScript));
        GameObject photo = BootScenes.Box("PhotoCamera", level, 0f, 0f, 0f, 2f, 2f, typeof(cat_eyes_camera), typeof(CameraFlash));
        // Stays off until the photo is clicked. The sheet is 4 tiles wide.
        photo.GetComponent<cat_eyes_camera>().enabled = false;
        photo.GetComponent<cat_eyes_camera>().uvAnimationTileX = 4;
        // A 1 s flash that plays once.
        Host.AddClip(BootScenes.Make("WHITE", level), "White Flash Anim", 1f, WrapMode.Once);
        BootScenes.Box("Lamp", level, 4f, 0f, 0f, 2f, 2f, typeof(Light), typeof(PointLightControl));
        PlaySoundOnObject gramophone = BootScenes.Make("Gramophone", level, typeof(PlaySoundOnObject)).GetComponent<PlaySoundOnObject>();
        gramophone._audioclipName = "SFX_Gramophone";
        gramophone.loop = true;
        GameObject flame = BootScenes.Make("Flame", level, typeof(MeshRenderer), typeof(cat_eyes), typeof(RandomPlayAnimation), typeof(QueueCP00L00));
        // Flame animation on a 2-by-2 sheet.
        flame.GetComponent<cat_eyes>().uvAnimationTileX = flame.GetComponent<cat_eyes>().uvAnimationTileY = 2;
        GameObject window = BootScenes.Make("Window", level, typeof(MeshRenderer));
        // Two transparent materials that FadeInOut fades, with no wait before it starts.
        window.renderer.materials = new[] { new Material(Shader.Find("Transparent/Diffuse")), new Material(Shader.Find("Transparent/Diffuse")) };
        window.AddComponent<FadeInOut>().waitBeforeStartTransition = 0f;
    }
}
