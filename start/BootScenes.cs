// The boot scenes as the host holds them (scenes are engine assets, not project files): each holds only the objects
// its scripts look up, with the components the code finds on them.
using System;
using System.Reflection;
using UnityEngine;

public static class BootScenes
{
    /// <summary>
    /// The scene BootToMainMenu loads first.
    /// </summary>
    public const string First = "SplashScreen";

    public static void Register()
    {
        Host.RegisterScene(First, BuildFirstScene);
        Host.RegisterScene("OpenWorldGameManagerScene", BuildManagerScene);
        Host.RegisterScene("MainMenu", BuildMainMenu);
        Host.RegisterPrefab("PageTexture", BuildPageTexture);
    }

    // An object under a parent, at the parent's spot; a box at a local position, with a scale and a box collider to click.
    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            // Setting the parent keeps the world position, so the local position is zeroed to put
            // the object at the parent's spot.
            go.transform.localPosition = Vector3.zero;
        }
        foreach (Type t in components)
            go.AddComponent(t);
        return go;
    }

    public static GameObject Box(string name, GameObject parent, float x, float y, float z, float width, float height, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        // Set after Make, which had put the object at the parent's spot.
        go.transform.localPosition = new Vector3(x, y, z);
        // Width and height scale a unit box, so they are its size in the parent's units; the depth
        // is always 0.1.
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
        // Camera.main finds the camera by this tag.
        Make("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        Make("SplashScreen", null, typeof(SplashScreenDetectAndSetFullScreen), typeof(DetectAndSetProjectResolution),
            typeof(HardwareCursorManager), typeof(DontDestroyOnLoad));
        Make("CompanyLogos", null, typeof(CompanyLogos));
    }

    private static void BuildManagerScene()
    {
        Make("OpenWorldGameManagerHolder", null, typeof(OpenWorldGameManager), typeof(DontDestroyOnLoad));
        GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(DontDestroyOnLoad), typeof(SoundManager),
            typeof(ResolutionNotificationScript), typeof(ExitGameNotificationScript), typeof(ProjectScriptsManager),
            typeof(UserPenaltyScript), typeof(QuestObjectsCustomCursor), typeof(LoadHint), typeof(DialogueManager));
        // Camera.main resolves by this tag, and ObjectFoundLevelAnimation also finds the camera by
        // the name "Main Camera", so both the tag and the name are needed.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -30f);
        // the GUI panel at the camera, in front of the level, and the holders on it at the panel
        GameObject panel = Make("GUIPannelHolder", camera);
        Make("TextContainer", panel);
        Make("MenuSquares", panel);
        Make("MenuBackGround", panel, typeof(MeshRenderer));
        // A 40 by 30 slab 5 ahead of the camera with its collider on, nearer than the panel's
        // items at 12.
        Box("ClickBlocker", camera, 0f, 0f, 5f, 40f, 30f);
        Make("Book_Holder", camera);
        foreach (string name in new[] { "hintContainer", "Book Particle System" })
            Make(name, panel);
        Box("HelpButton", panel, 1.7f, -2.3f, 12f, 0.4f, 0.3f);
        // The clips the inspector gives SoundManager: one sound asset per AudioClip field, named as the field.
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip))
                f.SetValue(camera.GetComponent<SoundManager>(), new AudioClip { name = f.Name, length = 3f });
        foreach (Type t in new[] { typeof(ModifyCameraFar), typeof(GlobalImageModifiers), typeof(ContrastEnhance) })
            camera.AddComponent(t);
        Make("Directional light", camera, typeof(Light), typeof(LightAdjustmentScript));
        Make("GUILight", camera, typeof(Light));
        GameObject minimap = Make("Minimap", camera);
        // With the camera at z -30 this puts the minimap at world z 0; the GUI items at local z 12
        // sit at world -18.
        minimap.transform.localPosition = new Vector3(5.5f, -3.9f, 30f);
        foreach (string part in new[] { "MinimapScreen4x3", "MinimapScreen16x9", "MinimapBgNormal", "MinimapBlurNormal", "MinimapBgWide", "MinimapBlurWide" })
            Make(part, minimap, typeof(MeshRenderer));
        camera.AddComponent<PauseGame>();
        Text("HelpMiniGamesTextHolder", panel);
        // Book_Holder must already exist: GameObject.Find returns null for an object not yet made.
        BuildDiary(GameObject.Find("Book_Holder"));
        // The help scroll on the GUI panel, closed: its page, page number and buttons low in the view, the scroll's body
        // and the background that take clicks while it is open, its clips (the end of opening and of closing fires
        // TestFunction).
        GameObject scroll = Make("Scroll", panel, typeof(TestHelpClickMeScript));
        Host.AddClip(scroll, "Scroll_open_v2", 1.2f, WrapMode.Once);
        Host.AddClip(Make("help_scroll", scroll, typeof(MaxAnim)), "Take 001", 3f, WrapMode.Once);
        Make("ScrollMiddlePage", scroll, typeof(MeshRenderer));
        Text("PageNumberScroll", scroll);
        string[] buttons = { "prevPageScrollButton", "closeScrollButton", "nextPageScrollButton" };
        // Buttons at x -1, 0 and 1 and z 19, nearer the camera than the scroll's body at 20 and
        // its background at 20.5.
        for (int i = 0; i < 3; i++)
            Box(buttons[i], scroll, -1f + i, -2.5f, 19f, 0.3f, 0.3f);
        Box("ScrollColider", scroll, 0f, 0f, 20f, 6f, 5f).collider.enabled = false;
        Box("TransparentBgScroll", scroll, 0f, 0f, 20.5f, 40f, 30f).collider.enabled = false;
        camera.AddComponent<DelayForMinigameInExtras>();
        Box("zzzBubble", panel, 2.5f, 1.9f, 4.5f, 0.4f, 0.4f);
        // hintContainer is found by name, so it has to be made before this line, as it is above.
        Make("zzParticleSystemLoop", GameObject.Find("hintContainer"), typeof(ParticleSystem));
        Host.AddClip(Make("SkipSign", panel, typeof(MeshRenderer), typeof(SkipTextAnimationController)), "Hint_Skip_Rotate", 1f, WrapMode.Once);
        BuildLevelGlobals(camera, panel);
    }

    // What the hidden-object level scripts find on and under Main Camera. The level scripts start disabled:
    // OpenWorldGameManager switches them on when a level loads and off when it leaves.
    private static void BuildLevelGlobals(GameObject camera, GameObject panel)
    {
        Type[] levelScripts = { typeof(MoveSlideCamera03), typeof(ZoomInOut03), typeof(CameraCollisionAdjust),
            typeof(HorizontalGUIObjectTextList), typeof(HiddenObjectLevelUserInteraction),
            typeof(NewLocationReadHiddenObjectRoom), typeof(LoadedLocationReadHiddenObjectRoom),
            typeof(LoadedLocationReadHiddenLevelObjectPropreties) };
        // AddComponent returns a Component; each level script must be a Behaviour, or this cast
        // throws.
        foreach (Type t in levelScripts)
            ((Behaviour)camera.AddComponent(t)).enabled = false;
        foreach (Type t in new[] { typeof(AudioSource), typeof(RemoveObjectsBasedOnDifficulty), typeof(SkipMinigame),
            typeof(HintAnimation), typeof(ArrowOffStageHintObj), typeof(Minimap) })
            camera.AddComponent(t);
        GuiObjectsCounterAnimation counter = camera.AddComponent<GuiObjectsCounterAnimation>();
        counter.animationPrefabLeft = Make("_progres particle1", panel, typeof(ParticleRenderer));
        counter.animationPrefabRight = Make("_progres particle2", panel, typeof(ParticleRenderer));

        // the object list: 12 text lines (TextContainer) or 7 shapes (MenuSquares), its page arrows, the menu button
        GameObject texts = GameObject.Find("TextContainer"), shapes = GameObject.Find("MenuSquares");
        shapes.AddComponent<MeshRenderer>();
        for (int i = 0; i < 12; i++)
            Text("objectText" + i, texts).transform.localPosition = new Vector3(-1.5f + i % 6 * 0.6f, -2f - i / 6 * 0.2f, 12f);
        for (int i = 0; i < 7; i++)
            Make("shapeObj" + i, shapes, typeof(MeshRenderer)).transform.localPosition = new Vector3(-1.5f + i * 0.5f, -2f, 12f);
        Box("textArrowLeft", panel, -1.75f, -1.97f, 12.08f, 0.3f, 0.3f);
        Box("textArrowRight", panel, 1.77f, -1.97f, 12.08f, 0.3f, 0.3f);
        Box("MenuButton", panel, 2.2f, -2.3f, 12f, 0.4f, 0.3f);

        // the dialogue panel, in front of the ClickBlocker; its buttons take clicks only while a dialogue is shown
        Box("DialogueAccept", camera, 1.5f, -1f, 4f, 0.5f, 0.3f).collider.enabled = false;
        Box("DialogueCancel", camera, 2.2f, -1f, 4f, 0.5f, 0.3f).collider.enabled = false;
        Text("DialogueTextHolder", camera).transform.localPosition = new Vector3(0f, -0.6f, 4f);
        Make("DialogueCharacther_Left", camera, typeof(MeshRenderer)).transform.localPosition = new Vector3(-5.43f, 0f, 4f);
        Make("DialogueCharacther_Right", camera, typeof(MeshRenderer)).transform.localPosition = new Vector3(5.43f, 0f, 4f);
        // the cooking minigame raises the dialogue over its scene at its end (SectionBCookingScript.CookingOver)
        foreach (string name in new[] { "DialogueCharacther_Left", "DialogueCharacther_Right", "MenuBackGround" })
            GameObject.Find(name).AddComponent<SetRenderQueue>().enabled = false;
    }

    // The diary on Book_Holder, in front of the camera wherever TestDiaryClickMeScript puts the holder (at the GUI
    // panel in a level, at y -3 in the main menu, at MainMenuCameraUtil from Extras): the book's button, the journal
    // with its three page meshes, page turns, chapter tabs, the two cutscene links (off until a page shows them), the close button and the blocker
    // behind them. The clips are the engine's; the end of the book's clip fires TestFunction.
    private static void BuildDiary(GameObject holder)
    {
        // ClampForever holds the book's last frame once the 1 s clip ends.
        Host.AddClip(Make("Book", holder, typeof(TestDiaryClickMeScript)), "Book_open_v2", 1f, WrapMode.ClampForever);
        Box("DiaryButton", holder, 6.5f, -4.5f, 10f, 1.5f, 1.5f);
        GameObject journal = Make("Journal", holder, typeof(PageTurn), typeof(DiaryXMLDataManager), typeof(StartCutsceneFromDiary));
        Host.AddClip(journal, "JournalFloatAnimation", 2f, WrapMode.Loop);
        GameObject open = Make("jurnal_open", holder);
        GameObject middle = Make("jurnal_open_middlePage", holder);
        foreach (string clip in new[] { "open", "close" })
            Host.AddClip(open, clip, 0.5f, WrapMode.Once);
        foreach (string clip in new[] { "onOpen", "onClose", "left", "right" })
            Host.AddClip(middle, clip, 0.5f, WrapMode.Once);
        Make("Bone041", holder, typeof(MoveBoneForDiary));
        foreach (string page in new[] { "Page2Jurnal", "RotatingPageJurnal", "Page4Jurnal" })
            Make(page, holder, typeof(MeshRenderer)).renderer.sharedMaterials = new[] { new Material(Shader.Find("Diffuse")), new Material(Shader.Find("Diffuse")) };
        // the chapter tabs low, below a level's objects (in a level the holder is at the camera, with the GUI panel)
        for (int i = 1; i <= 4; i++)
            Box("Cap" + i, holder, -4.5f + 1.5f * i, -4f, 9f, 1.2f, 0.8f, typeof(ChangeButtonStates));
        Box("TurnPageLeft", holder, -6f, 0f, 9f, 1f, 1f);
        Box("TurnPageRight", holder, 6f, 0f, 9f, 1f, 1f);
        // GameObject.Find("Open/Close") is a path: the close sign "Close" under "Open", over the button "Open/Close".
        Box("Open/Close", holder, 6f, 4f, 9f, 1f, 1f);
        GameObject sign = Make("Open", holder);
        sign.transform.localPosition = new Vector3(6f, 4f, 9f);
        Make("Close", sign, typeof(MeshRenderer));
        // the cutscene links under a child 9 ahead of the holder, as the tabs are: PageTurn moves them along their local z
        GameObject links = Make("Links", holder);
        links.transform.localPosition = new Vector3(0f, 0f, 9f);
        Box("StartCutScene1", links, -3f, -2f, 0f, 2f, 1f, typeof(StoreLink)).collider.enabled = false;
        Box("StartCutScene2", links, 3f, -2f, 0f, 2f, 1f, typeof(StoreLink)).collider.enabled = false;
        Make("JurnalTransparentBg", holder, typeof(MeshRenderer)).transform.localPosition = new Vector3(0.068f, 0.079f, 11f);
        // The blocker at 11.5 and the background at 11 lie farther along z than the diary's
        // buttons at 9 and 10.
        Box("AllAssetsBlocker", holder, 0f, 0f, 11.5f, 40f, 30f).collider.enabled = false;
    }

    // The prefab a diary page is drawn from (DynamicallyMakeTexture): page number, text, picture, the page's top and
    // bottom (sus, jos) and the camera that renders it.
    private static GameObject BuildPageTexture()
    {
        GameObject page = Make("PageTexture", null, typeof(DynamicallyMakeTexture));
        Make("Link", page);
        Text("PageNumber", page);
        GameObject text = Text("TextToDisplay", page);
        text.AddComponent<BoxCollider>();
        text.transform.localPosition = new Vector3(0f, 2f, 0f);
        // These are children of the text, so with the text at y 2 they sit at page y 1 and -3, the
        // latter level with jos.
        Make("MiddlePosition", text).transform.localPosition = new Vector3(0f, -1f, 0f);
        Make("BottomMargin", text).transform.localPosition = new Vector3(0f, -5f, 0f);
        Make("ImageToDisplay", page, typeof(MeshRenderer)).transform.localScale = new Vector3(3f, 2f, 1f);
        Make("sus", page).transform.localPosition = new Vector3(0f, 3f, 0f);
        Make("jos", page).transform.localPosition = new Vector3(0f, -3f, 0f);
        Make("CameraObject", page, typeof(Camera));
        return page;
    }

    // The main menu, seen by MainMenuCameraUtil from z = -30: its buttons on the left at z = 1; the profile menu
    // (ProfilesMM) shown at z = 0 and hidden at z = 20 by its script, with the panels that open over it.
    private static void BuildMainMenu()
    {
        GameObject util = Make("MainMenuCameraUtil", null, typeof(Camera), typeof(ProfilePannelManager), typeof(MainMenuButtonsActionsManager));
        // This scene has no "Main Camera", so Camera.main finds this object by its tag alone.
        util.tag = "MainCamera";
        util.transform.position = new Vector3(0f, 0f, -30f);
        util.AddComponent<ContrastEnhance>();
        Make("XML_LogicHolder", null, typeof(InstantiateXML_Logic));
        // Greeting reads the TextMesh on this object.
        Text("CurrentProfileText", null).AddComponent<MainMenuManager>();
        string[] buttons = { "Button_MM_Play", "Button_MM_Options", "Button_MM_Extras", "Button_MM_Exit", "Button_CreditsMenu", "Button_ProfileMenu" };
        for (int i = 0; i < buttons.Length; i++)
            Box(buttons[i], null, -14f, 8f - 3f * i, 1f, 4f, 2f);

        GameObject profiles = Make("ProfilesMM", null);
        profiles.transform.position = new Vector3(0f, 0f, 20f);
        Box("ProfilesMenuHolder", profiles, 0f, 0f, 0.6f, 14f, 14f);
        Box("Profile_Menu_Transparent_Background", profiles, 0f, 0f, 0.5f, 60f, 40f);
        // The blocker sits at -0.05, in front of the buttons at 0, and starts with its collider
        // off.
        Box("Profile_Menu_Buttons_Blocker", profiles, 0f, 0f, -0.05f, 14f, 14f).collider.enabled = false;
        for (int i = 1; i <= 4; i++)
        {
            // Camp rows at y 3, 1, -1 and -3; each text sits 0.1 in front of its holder.
            Box("Camp_" + i + "_Holder", profiles, 0f, 5f - 2f * i, 0.1f, 6f, 1.5f);
            // Box already added the MeshRenderer that the TextMesh draws through.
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
        // Yes and No at -0.1, in front of the notification and its background.
        Box("Delete_Yes", delete, -2f, -2f, -0.1f, 2f, 1f);
        Box("Delete_No", delete, 2f, -2f, -0.1f, 2f, 1f);

        GameObject input = Make("Input_Text_Menu", null);
        input.transform.position = new Vector3(-1.2f, -0.9f, 20f);
        Box("Input_Text_Holder", input, 0f, 0f, -0.02f, 10f, 6f);
        Box("Input_Menu_Transparent_Background", input, 0f, 0f, 0f, 60f, 40f);
        Box("Imput_Yes", input, -2f, -2f, -0.1f, 2f, 1f);
        Box("Imput_No", input, 2f, -2f, -0.1f, 2f, 1f);

        GameObject exists = Make("Profile_Already_Exists_Notification", null);
        // One unit behind the other two panels; its children at -0.29 to -0.32 put them at world z
        // 20.68 to 20.71.
        exists.transform.position = new Vector3(-1.2f, -0.9f, 21f);
        Box("Profile_Already_Exists_Holder", exists, 0f, 0f, -0.3f, 10f, 6f);
        Box("Profile_Already_Exists_Transparent_Background", exists, 0f, 0f, -0.29f, 60f, 40f);
        Text("Profile_Already_Exists_Text_Message", exists);
        Box("Profile_Already_Exists_Yes", exists, 0f, -2f, -0.32f, 2f, 1f);

        // The extras menu's script (the profile menu's Close hands it the user's progress); its objects are below.
        util.AddComponent<ExtrasPannelManager>();
        // The stormy backdrop: lightning flashes over the clouds with the menu music and its ambient sounds, a crow.
        Make("Lighting_1", null, typeof(MeshRenderer), typeof(DelaySpriteSheetAnimation_Lighting_1)).renderer.material.color = new Color(1f, 1f, 1f, 0f);
        Make("Lighting_2", null, typeof(MeshRenderer)).renderer.material.color = new Color(1f, 1f, 1f, 0f);
        Make("Nori", null, typeof(MeshRenderer));
        GameObject crow = Make("_Crow", null, typeof(MeshRenderer), typeof(cat_eyes), typeof(DelaySpriteSheetAnimation_Crow));
        // The crow's sheet is five tiles across.
        crow.GetComponent<cat_eyes>().uvAnimationTileX = 5;

        // Extras (ExtrasPannelManager): the first menu, the minigames and concepts submenus and the big concept
        // picture, each kept behind the profile menu at z = 21 until the script brings it forward.
        GameObject extras = Make("FirstExtrasMenu", null), games = Make("Submenu_Extras_Minigames", null);
        GameObject concepts = Make("Submenu_Extras_Concepts", null), big = Make("Submenu_Big", null);
        foreach (GameObject menu in new[] { extras, games, concepts, big })
            menu.transform.position = new Vector3(0f, 0f, 21f);
        Box("Extras_Menu_Holder", extras, 0f, 0f, 0.1f, 12f, 10f);
        // Items and texts pair by index: Extras_Menu_Diary goes with Diary_Text_Message; the items
        // sit at y 3, 1 and -1.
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
            // The same three buttons for both submenus, told apart by prefix; the close buttons
            // start with their colliders off.
            string prefix = menu == games ? "Minigames_" : "Concepts_";
            Box(prefix + "Prev_Button", menu, -6f, 1f, 0f, 1.5f, 1.5f);
            Box(prefix + "Next_Button", menu, 6f, 1f, 0f, 1.5f, 1.5f);
            Box(prefix + "Close_Button", menu, 6f, 4f, 0f, 1f, 1f).collider.enabled = false;
        }
        Box("Big_Paper", big, 0f, 0f, 0f, 12f, 9f);
        // The big view's buttons at -0.1, in front of the paper.
        Box("Big_Prev", big, -7f, 0f, -0.1f, 1.5f, 1.5f);
        Box("Big_Next", big, 7f, 0f, -0.1f, 1.5f, 1.5f);
        Box("Big_Close", big, 7f, 5f, -0.1f, 1f, 1f);
    }

    // Runs the boot from the first scene to the main menu and returns its greeting; the logos are clicked half a second
    // in, once the splash has detected the screen.
    public static string BootToMainMenu()
    {
        Host.LoadScene(First);
        Host.Frames(15);
        Host.Click(new Vector2(Screen.width / 2f, Screen.height / 2f));
        // The greeting stays empty until the main menu's CurrentProfileText exists and has text;
        // this waits at most 300 frames.
        Host.RunUntil(() => Greeting() != "", 300);
        return Greeting();
    }

    public static string Greeting()
    {
        GameObject text = GameObject.Find("CurrentProfileText");
        // Before the main menu loads the object is missing and the greeting is empty.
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
