// Test helper: every test plays a fresh game process - a fresh engine, a fresh data folder and the game's static
// state as at start-up - from the boot scenes of the start, with every test scene held; and the moves the tests share:
// a returning player's start, Play, clicks, dialogues.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>
    /// The first value of every writable static field in the game's assembly, captured once for the
    /// whole test process.
    /// </summary>
    private static Dictionary<FieldInfo, object> initialStatics;

    // A fresh data folder unless one is given (the game started again on the same folder).
    public static string Fresh(string data = null)
    {
        // Statics go back to their start-up values before the host resets, so nothing a previous
        // test left there reaches the new boot.
        ResetStatics();
        // A new GUID per call gives every test its own folder under the temp path.
        data = data ?? Path.Combine(Path.GetTempPath(), "HiddenObjectGameTests", Guid.NewGuid().ToString("N"));
        Host.Echo = false;
        Host.Reset(data);
        BootScenes.Register();
        // the scenes and prefabs the tests' jobs load, held as the host holds every asset
        MainMenuScenes.Register();
        LevelScenes.Register();
        CutsceneScenes.Register();
        MinigameScenes.Register();
        MinigameScenes2.Register();
        OptionsScenes.Register();
        SceneBehaviourScenes.Register();
        HelpersScenes.Register();
        return data;
    }

    // The game's static fields as they were when the process started: a copy of each first value.
    private static void ResetStatics()
    {
        // The first call only records the values, which are the start-up ones if no game has run
        // yet; later calls restore them.
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(OpenWorldGameManager).Assembly.GetTypes())
            {
                // The static fields of open generic types can be neither read nor set.
                if (type.ContainsGenericParameters)
                    continue;
                // The static constructor runs now, so the recorded values are the initialised ones
                // and not the defaults a lazy constructor would later overwrite.
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                // DeclaredOnly records each field once, under the type that declares it.
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        initialStatics[f] = Copy(f.GetValue(null));
            }
            return;
        }
        // A copy is set each time, so a test that changes a list or array never alters the
        // recorded first value.
        foreach (KeyValuePair<FieldInfo, object> field in initialStatics)
            field.Key.SetValue(null, Copy(field.Value));
    }

    private static object Copy(object value)
    {
        // Strings cannot change and value types are copied on assignment, so they are returned as
        // they are.
        if (value == null || value is string || value.GetType().IsValueType)
            return value;
        if (value is Array)
            return ((Array)value).Clone();
        if (value is IList || value is IDictionary)
            return Activator.CreateInstance(value.GetType(), value);
        // Anything else gets a shallow MemberwiseClone, whose reference fields still point at the
        // same objects.
        return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
    }

    // A fresh game booted to the main menu; returns its greeting.
    public static string Boot()
    {
        Fresh();
        return BootScenes.BootToMainMenu();
    }

    // A fresh game of a returning player, Ann, whose profile an earlier run saved at the location with the difficulty
    // chosen (null: not yet), the diary entries so far and, if given, the options; booted to the main menu. Returns
    // its greeting.
    public static string BootPlayer(string location, Difficulty? difficulty = Difficulty.Easy, string diary = "", bool finished = false, string settings = null)
    {
        string data = Fresh();
        // The attribute names must match what the game reads. bool.ToString gives "True", hence
        // ToLower; a null difficulty is saved as -1.
        File.WriteAllText(Path.Combine(data, "ProjectUserDetails.xml"), "<ProjectUserDetails_Loaders><ProjectUserDetails_TemplateList><ProjectUserDetails_Template"
            + " UserName=\"Ann\" LastLoaded=\"true\" CurrentLocation=\"" + location + "\" Profile_Diary_Story=\"" + diary + "\" GameFinished=\""
            + finished.ToString().ToLower() + "\" DificultySetting=\"" + (difficulty == null ? -1 : (int)difficulty) + "\" />"
            + "</ProjectUserDetails_TemplateList></ProjectUserDetails_Loaders>");
        // Without settings the fresh folder has no options file.
        if (settings != null)
            File.WriteAllText(Path.Combine(data, "AplicationStoredValues.xml"), settings);
        return ToMainMenu();
    }

    // The game quit and started again on the same data folder, back at the main menu; returns its greeting.
    public static string Restart()
    {
        // persistentDataPath is the running game's folder, so the saves and profile of this run
        // stay.
        Fresh(Application.persistentDataPath);
        return ToMainMenu();
    }

    // The boot to the main menu and a second there for its music and objects to settle.
    private static string ToMainMenu()
    {
        string greeting = BootScenes.BootToMainMenu();
        Host.Frames(30);
        return greeting;
    }

    // Play on the main menu: StartGame -> "Tranzitie Frontala" -> OpenWorldGameManager.LoadFirstSavedGameLevel loads
    // the profile's saved place; runs until it is shown and the transition has gone.
    public static void Play()
    {
        // The location is read before the click, from the profile that Play will load.
        string location = OpenWorldGameManager.projectUserDetail_CurrentUser.CurrentLocation;
        Host.ClickObject(GameObject.Find("Button_MM_Play"));
        // The wait also covers the transition prefab going away, so the level is ready for clicks
        // when this returns.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == location && GameObject.Find("Tranzitie Frontala(Clone)") == null, 900), "not at " + location);
    }

    // A returning player saved at the location plays on there.
    public static void Play(string location, Difficulty difficulty = Difficulty.Easy)
    {
        BootPlayer(location, difficulty);
        Play();
    }

    // Clicks the object, times over, each click followed by a second and a half of play.
    public static void Click(string name, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Host.ClickObject(GameObject.Find(name));
            Host.Frames(45);
        }
    }

    public static string DialogueLine()
    {
        return GameObject.Find("DialogueTextHolder").GetComponent<TextMesh>().text;
    }

    // Waits for a dialogue, answers its lines one by one with the button (DialogueAccept; DialogueCancel closes it) and
    // runs until it has gone; returns the lines shown.
    public static List<string> Dialogue(string button = "DialogueAccept")
    {
        List<string> lines = new List<string>();
        GameObject answer = GameObject.Find(button);
        // The answer button's collider turns on when the dialogue is ready to take answers.
        Assert.True(Host.RunUntil(() => answer.collider.enabled, 600), "no dialogue");
        // Each click moves on by one line, until the manager disables itself after the last.
        while (DialogueManager.thisEnabled)
        {
            lines.Add(DialogueLine());
            Host.ClickObject(answer);
        }
        Assert.True(Host.RunUntil(() => DialogueManager.dialogueManagerActionCompleted, 600), "dialogue still open");
        Host.Frame();
        return lines;
    }

    // ProjectUserDetails.xml as the game saved it.
    public static string SavedProfiles()
    {
        return File.ReadAllText(Path.Combine(Application.persistentDataPath, "ProjectUserDetails.xml"));
    }

    public static void AssertNoErrors()
    {
        // The message lists every logged error, one per line.
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
    }
}
