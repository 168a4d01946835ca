// The boot scenes as the host holds them (scenes are engine assets, not project files): each holds only the objects
// its scripts look up, with the components the code finds on them.
using System;
using UnityEngine;

public static class BootScenes
{
    public const string First = "SplashScreen";

    public static void Register()
    {
        Host.RegisterScene(First, BuildFirstScene);
        Host.RegisterScene("OpenWorldGameManagerScene", BuildManagerScene);
        Host.RegisterScene("MainMenu", BuildMainMenu);
    }

    // An object under a parent at a local position; a scale gives it a box collider to click.
    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        foreach (Type t in components)
            go.AddComponent(t);
        return go;
    }

    public static GameObject Box(string name, GameObject parent, float x, float y, float z, float width, float height, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = new Vector3(width, height, 0.1f);
        return go;
    }

    public static GameObject Text(string name, GameObject parent)
    {
        GameObject go = Make(name, parent, typeof(MeshRenderer), typeof(TextMesh));
        return go;
    }

    private static void BuildFirstScene()
    {
        Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        Make("SplashScreen", null, typeof(SplashScreenDetectAndSetFullScreen), typeof(DetectAndSetProjectResolution),
            typeof(HardwareCursorManager), typeof(CompanyLogos));
    }

    private static void BuildManagerScene()
    {
        Make("OpenWorldGameManagerHolder", null, typeof(OpenWorldGameManager), typeof(DontDestroyOnLoad));
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(DontDestroyOnLoad), typeof(SoundManager),
            typeof(ResolutionNotificationScript), typeof(ExitGameNotificationScript), typeof(ProjectScriptsManager),
            typeof(UserPenaltyScript), typeof(QuestObjectsCustomCursor), typeof(LoadHint), typeof(DialogueManager));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -30f);
        GameObject panel = Make("GUIPannelHolder", camera);
        Make("TextContainer", panel);
        Make("MenuSquares", panel);
        Box("ClickBlocker", camera, 0f, 0f, 5f, 40f, 30f);
        Make("Book_Holder", camera);
        // Minigames and Extras: the dialogue panel in front of the click blocker, the help text, the minimap.
        camera.AddComponent<SkipMinigame>();
        camera.AddComponent<Minimap>();
        camera.AddComponent<DelayForMinigameInExtras>();
        Make("Minimap", camera);
        Box("DialogueAccept", camera, 1.2f, -1.5f, 3f, 0.3f, 0.15f).collider.enabled = false;
        Box("DialogueCancel", camera, 1.6f, -1.5f, 3f, 0.3f, 0.15f).collider.enabled = false;
        Text("DialogueTextHolder", camera).transform.localPosition = new Vector3(0f, -1.2f, 3f);
        Make("DialogueCharacther_Left", camera, typeof(MeshRenderer), typeof(SetRenderQueue)).transform.localPosition = new Vector3(-5.43f, -2f, 10f);
        Make("DialogueCharacther_Right", camera, typeof(MeshRenderer), typeof(SetRenderQueue)).transform.localPosition = new Vector3(5.43f, -2f, 10f);
        Make("MenuBackGround", camera, typeof(MeshRenderer), typeof(SetRenderQueue));
        Box("textArrowLeft", panel, -2.1f, -1.6f, 3f, 0.15f, 0.15f);
        Box("textArrowRight", panel, 2.1f, -1.6f, 3f, 0.15f, 0.15f);
        Text("HelpMiniGamesTextHolder", panel);
        foreach (string name in new[] { "hintContainer", "HelpButton", "Book Particle System" })
            Make(name, panel);
    }

    // The main menu, seen by MainMenuCameraUtil from z = -30: its buttons on the left at z = 1; the profile menu
    // (ProfilesMM) shown at z = 0 and hidden at z = 20 by its script, with the panels that open over it.
    private static void BuildMainMenu()
    {
        GameObject util = Make("MainMenuCameraUtil", null, typeof(Camera), typeof(ProfilePannelManager), typeof(MainMenuButtonsActionsManager));
        util.tag = "MainCamera";
        util.transform.position = new Vector3(0f, 0f, -30f);
        Make("XML_LogicHolder", null, typeof(InstantiateXML_Logic));
        Text("CurrentProfileText", null).AddComponent<MainMenuManager>();
        string[] buttons = { "Button_MM_Play", "Button_MM_Options", "Button_MM_Extras", "Button_MM_Exit", "Button_CreditsMenu", "Button_ProfileMenu" };
        for (int i = 0; i < buttons.Length; i++)
            Box(buttons[i], null, -14f, 8f - 3f * i, 1f, 4f, 2f);

        GameObject profiles = Make("ProfilesMM", null);
        profiles.transform.position = new Vector3(0f, 0f, 20f);
        Box("ProfilesMenuHolder", profiles, 0f, 0f, 0.6f, 14f, 14f);
        Box("Profile_Menu_Transparent_Background", profiles, 0f, 0f, 0.5f, 60f, 40f);
        Box("Profile_Menu_Buttons_Blocker", profiles, 0f, 0f, -0.05f, 14f, 14f).collider.enabled = false;
        for (int i = 1; i <= 4; i++)
        {
            Box("Camp_" + i + "_Holder", profiles, 0f, 5f - 2f * i, 0.1f, 6f, 1.5f);
            Box("Camp_" + i + "_Text", profiles, 0f, 5f - 2f * i, 0f, 5f, 1f).AddComponent<TextMesh>();
        }
        Box("New_Profile_Button", profiles, -4f, -5f, 0f, 3f, 1.5f);
        Text("Text_New_Profile_Button", profiles);
        Box("Delete_Profile_Button", profiles, 0f, -5f, 0f, 3f, 1.5f);
        Text("Text_Delete_Profile_Button", profiles);
        Box("CloseMenu_Profile_Button", profiles, 4f, -5f, 0f, 3f, 1.5f);

        GameObject delete = Make("Delete_Menu", null);
        delete.transform.position = new Vector3(-1.2f, -0.9f, 20f);
        Box("Delete_Menu_Notification", delete, 0f, 0f, 0f, 10f, 6f);
        Box("Delete_Transparent_Background", delete, 0f, 0f, 0.05f, 60f, 40f);
        Text("Delete_Notification_Text_Message", delete);
        Box("Delete_Yes", delete, -2f, -2f, -0.1f, 2f, 1f);
        Box("Delete_No", delete, 2f, -2f, -0.1f, 2f, 1f);

        GameObject input = Make("Input_Text_Menu", null);
        input.transform.position = new Vector3(-1.2f, -0.9f, 20f);
        Box("Input_Text_Holder", input, 0f, 0f, -0.02f, 10f, 6f);
        Box("Input_Menu_Transparent_Background", input, 0f, 0f, 0f, 60f, 40f);
        Box("Imput_Yes", input, -2f, -2f, -0.1f, 2f, 1f);
        Box("Imput_No", input, 2f, -2f, -0.1f, 2f, 1f);

        GameObject exists = Make("Profile_Already_Exists_Notification", null);
        exists.transform.position = new Vector3(-1.2f, -0.9f, 21f);
        Box("Profile_Already_Exists_Holder", exists, 0f, 0f, -0.08f, 10f, 6f);
        Box("Profile_Already_Exists_Transparent_Background", exists, 0f, 0f, -0.07f, 60f, 40f);
        Text("Profile_Already_Exists_Text_Message", exists);
        Box("Profile_Already_Exists_Yes", exists, 0f, -2f, -0.1f, 2f, 1f);

        // Extras (ExtrasPannelManager): the first menu, the minigames and concepts submenus and the big concept
        // picture, each kept behind the profile menu at z = 21 until the script brings it forward.
        util.AddComponent<ExtrasPannelManager>();
        Make("MainMenuLights", null, typeof(DelaySpriteSheetAnimation_Lighting_1)); // starts the menu music
        foreach (string name in new[] { "Lighting_1", "Lighting_2", "Nori" })
            Make(name, null, typeof(MeshRenderer));
        GameObject extras = Make("FirstExtrasMenu", null), games = Make("Submenu_Extras_Minigames", null);
        GameObject concepts = Make("Submenu_Extras_Concepts", null), big = Make("Submenu_Big", null);
        foreach (GameObject menu in new[] { extras, games, concepts, big })
            menu.transform.position = new Vector3(0f, 0f, 21f);
        Box("Extras_Menu_Holder", extras, 0f, 0f, 0.1f, 12f, 10f);
        string[] items = { "Minigames", "Diary", "Concepts" }, texts = { "Minigame", "Diary", "Concept" };
        for (int i = 0; i < 3; i++)
        {
            Box("Extras_Menu_" + items[i], extras, 0f, 3f - 2f * i, 0f, 4f, 1.5f);
            Text(texts[i] + "_Text_Message", extras);
        }
        Box("Extras_Menu_Close", extras, 5f, 4f, 0f, 1f, 1f);
        Box("Minigames_Holder", games, 0f, 0f, 0.1f, 14f, 10f);
        Box("Minigames_Paper", games, 0f, 1f, 0f, 8f, 6f);
        Box("Minigames_Play", games, 0f, -4f, 0f, 3f, 1.2f);
        Text("TextMessagePalyMinigame", games);
        Box("Concepts_Paper", concepts, 0f, 1f, 0f, 8f, 6f).collider.enabled = false;
        foreach (GameObject menu in new[] { games, concepts })
        {
            string prefix = menu == games ? "Minigames_" : "Concepts_";
            Box(prefix + "Prev_Button", menu, -6f, 1f, 0f, 1.5f, 1.5f);
            Box(prefix + "Next_Button", menu, 6f, 1f, 0f, 1.5f, 1.5f);
            Box(prefix + "Close_Button", menu, 6f, 4f, 0f, 1f, 1f).collider.enabled = false;
        }
        Box("Big_Paper", big, 0f, 0f, 0f, 12f, 9f);
        Box("Big_Prev", big, -7f, 0f, -0.1f, 1.5f, 1.5f);
        Box("Big_Next", big, 7f, 0f, -0.1f, 1.5f, 1.5f);
        Box("Big_Close", big, 7f, 5f, -0.1f, 1f, 1f);
    }

    // Runs the boot from the first scene to the main menu and returns its greeting.
    public static string BootToMainMenu()
    {
        Host.LoadScene(First);
        Host.Frames(5);
        Host.Click(new Vector2(Screen.width / 2f, Screen.height / 2f));
        Host.RunUntil(() => Greeting() != "", 300);
        return Greeting();
    }

    public static string Greeting()
    {
        GameObject text = GameObject.Find("CurrentProfileText");
        return text == null ? "" : text.GetComponent<TextMesh>().text;
    }

    // Types the name into the first-run profile box and confirms it (Imput_Yes); returns the greeting.
    public static string CreateFirstProfile(string name)
    {
        Host.Type(name);
        Host.ClickObject(GameObject.Find("Imput_Yes"));
        Host.Frames(30);
        return Greeting();
    }
}
