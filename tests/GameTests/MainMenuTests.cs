/*
 * Drives the main menu through the test host by clicking named objects and typing text. Results
 * are checked against the profiles file in the persistent data path, the greeting, the host's GUI
 * labels, the loaded level and the save files. PlayAsAlice boots the game and then runs Alice, so
 * most tests start with one loaded profile and no notice left open. Each test ends with
 * AssertNoErrors.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class MainMenuTests
{
    // The profiles in ProjectUserDetails.xml, the last loaded one marked with '*'.
    private static string Users()
    {
        string file = Path.Combine(Application.persistentDataPath, "ProjectUserDetails.xml");
        // ConvertAll keeps the file's order, so the result checks both the order of the profiles
        // and which one is last loaded.
        return string.Join(",", ProjectUserDetails_Loader.Load(file).ProjectUserDetails_TemplateList.ConvertAll(u => u.UserName + (u.LastLoaded ? "*" : "")));
    }

    private static void NewProfile(string name)
    {
        // The profile is confirmed with "Imput_Yes". When the name is refused the input stays
        // open, and CreateProfiles relies on this to type a second name.
        Click("New_Profile_Button");
        Host.Type(name);
        Click("Imput_Yes");
    }

    private static void PlayAsAlice()
    {
        Boot();
        Alice();
    }

    // The first profile, Alice; the profile menu that opens with her is closed and the options notice that follows is
    // answered No.
    private static void Alice()
    {
        BootScenes.CreateFirstProfile("Alice");
        Click("CloseMenu_Profile_Button");
        // The same notification prefab carries this welcome text and, later, the exit question.
        Assert.StartsWith("Welcome to the universe", GameObject.Find("Exit_Game_Notification_Text_Message").GetComponent<TextMesh>().text);
        Click("Exit_Game_No");
        // "(Clone)" is the name the engine gives an instantiated prefab, so null here means the
        // notice instance is gone.
        Assert.Null(GameObject.Find("Exit_Game_Notification_Menu(Clone)"));
    }

    [Fact]
    public void CreateProfiles()
    {
        Boot();
        Assert.Equal("Welcome  \nAlice", BootScenes.CreateFirstProfile("Alice"));
        NewProfile("Bob");
        // A newly created profile becomes the last loaded one, so Bob takes the '*'.
        Assert.Equal("Alice,Bob*", Users());
        Assert.Equal("Welcome  \nBob", BootScenes.Greeting());

        // An empty name is refused and the input stays open. Typing "Bob" then hits the duplicate
        // check, which brings the already-exists notice to z 0.
        NewProfile("");
        Host.Type("Bob");
        Click("Imput_Yes");
        Assert.Equal(0f, GameObject.Find("Profile_Already_Exists_Notification").transform.position.z);
        Click("Profile_Already_Exists_Yes");
        // Three backspaces erase "Bob" and '@' is dropped, which leaves "Crl". The extra frame
        // lets the typed text be taken before the confirm click.
        Host.Type("\b\b\bC@rl");
        Host.Frame();
        Click("Imput_Yes");
        Assert.Equal("Alice,Bob,Crl*", Users());

        // letters and digits only, then the first ten of them
        NewProfile("Dan-iel Smith");
        // A fifth profile is refused with the limit label. A click anywhere plus 30 frames clears
        // it.
        Click("New_Profile_Button");
        Assert.Contains("You already have 4 profiles. \n In order to create a new profile \n delete an existing one.", Host.Labels);
        Host.Click(new Vector2(10f, 10f));
        Host.Frames(30);
        Assert.Empty(Host.Labels);
        // "Dan-iel Smith" becomes "DanielSmith" once only letters and digits are kept, and its
        // first ten characters give "DanielSmit".
        Assert.Equal("Alice,Bob,Crl,DanielSmit*", Users());
        AssertNoErrors();
    }

    [Fact]
    public void SelectAProfile()
    {
        PlayAsAlice();
        Click("Button_ProfileMenu");
        NewProfile("Bob");
        Assert.Equal("Welcome  \nBob", BootScenes.Greeting());
        // Selecting Alice and closing the menu moves the '*' back to her and restores her
        // greeting.
        Click("Camp_1_Text");
        Click("CloseMenu_Profile_Button");
        Assert.Equal("Alice*,Bob", Users());
        Assert.Equal("Welcome  \nAlice", BootScenes.Greeting());
        AssertNoErrors();
    }

    [Fact]
    public void DeleteProfilesAndTheirSaves()
    {
        PlayAsAlice();
        Click("Button_ProfileMenu");
        NewProfile("Bob");
        // Both save files carry Bob's name as a prefix, so deleting Bob must remove both of them
        // and leave Alice's data alone.
        string[] saves = { "Bob_CP00L00.xml", "Bob_C02L01AA.xml" };
        foreach (string save in saves)
            File.WriteAllText(Path.Combine(Application.persistentDataPath, save), "");
        Click("Delete_Profile_Button");
        Click("Delete_No");
        Assert.Equal("Alice,Bob*", Users());
        Click("Delete_Profile_Button");
        Click("Delete_Yes");
        Assert.Equal("Alice*", Users());
        foreach (string save in saves)
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, save)), save);

        Click("Delete_Profile_Button");
        Click("Delete_Yes");
        // Deleting the last profile leaves a single "N/A" entry. The greeting then asks for a new
        // profile, and CreateFirstProfile works again.
        Assert.Equal("N/A*", Users());
        Assert.Equal("Please create  \n a profile...", BootScenes.Greeting());
        Assert.Equal("Welcome  \nEve", BootScenes.CreateFirstProfile("Eve"));
        AssertNoErrors();
    }

    [Fact]
    public void PlayChoosesTheDifficultyAndLoadsTheUsersLevel()
    {
        Boot();
        Click("Button_MM_Play");
        // Without a profile, Play does not open the difficulty panel.
        Assert.Null(GameObject.Find("DifficultyPanel(Clone)"));
        Alice();
        Click("Button_MM_Play");
        Click("DifficultyCancel");
        Assert.Null(GameObject.Find("DifficultyPanel(Clone)"));
        Click("Button_MM_Play");
        Click("DifficultyHard");
        Click("DifficultyApply");
        // The two seconds cover the front transition. After them the cutscene is loaded, the
        // transition instance is gone and the SKIP control shows.
        Host.Seconds(2);
        Assert.Equal("CP00L00_cutscene_10", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Tranzitie Frontala(Clone)"));
        Assert.NotNull(Host.FindGui("SKIP"));
        string users = SavedProfiles();
        Assert.Contains("UserName=\"Alice\" LastLoaded=\"true\" CurrentLocation=\"CP00L00_cutscene_10\"", users);
        // Choosing Hard is saved as DificultySetting 2 next to the new CurrentLocation.
        Assert.Contains("DificultySetting=\"2\"", users);
        AssertNoErrors();
    }

    [Fact]
    public void PlayAfterTheStoryIsFinishedShowsANotice()
    {
        Assert.Equal("Welcome  \nAnn", BootPlayer("C02L02", finished: true));
        Click("Button_MM_Play");
        Assert.Contains("The story has already been completed.\n To start a new game create a new \n player using the “Profile” menu.", Host.Labels);
        Host.Click(new Vector2(10f, 10f));
        Host.Frames(30);
        Assert.Empty(Host.Labels);
        // The completed-story notice only shows a label, so the main menu stays loaded after it is
        // dismissed.
        Assert.Equal("MainMenu", Application.loadedLevelName);
        AssertNoErrors();
    }

    [Fact]
    public void QuitAsksFirst()
    {
        PlayAsAlice();
        Click("Button_MM_Exit");
        Assert.Equal("Are you sure you want to exit?", GameObject.Find("Exit_Game_Notification_Text_Message").GetComponent<TextMesh>().text);
        Click("Exit_Game_No");
        Assert.Null(GameObject.Find("Exit_Game_Notification_Menu(Clone)"));
        Click("Button_MM_Exit");
        // The first Exit click only opens the question, and the quit call comes from Yes alone.
        Assert.False(Host.QuitCalled);
        Click("Exit_Game_Yes");
        Assert.True(Host.QuitCalled);
        AssertNoErrors();
    }

    [Fact]
    public void CreditsScrollAndAClickGoesBack()
    {
        PlayAsAlice();
        Click("Button_CreditsMenu");
        Assert.Equal("MenuCredits", Application.loadedLevelName);
        float top = Host.FindGui("Cyrera Development").screenRect.y;
        Host.Frames(10);
        // The credits line's screen y falls within ten frames, which shows the credits are
        // scrolling.
        Assert.True(Host.FindGui("Cyrera Development").screenRect.y < top);
        Click("CreditsBackground");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal("Welcome  \nAlice", BootScenes.Greeting());
        AssertNoErrors();
    }
}
