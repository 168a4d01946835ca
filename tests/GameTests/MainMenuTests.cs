using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    // The profiles in ProjectUserDetails.xml, the last loaded one marked with '*'.
    private static string Users()
    {
        string file = Path.Combine(Application.persistentDataPath, "ProjectUserDetails.xml");
        return string.Join(",", ProjectUserDetails_Loader.Load(file).ProjectUserDetails_TemplateList.ConvertAll(u => u.UserName + (u.LastLoaded ? "*" : "")));
    }

    private static void Click(string name)
    {
        Host.ClickObject(GameObject.Find(name));
        Host.Frames(30);
    }

    private static void NewProfile(string name)
    {
        Click("New_Profile_Button");
        Host.Type(name);
        Click("Imput_Yes");
    }

    // A fresh game whose first profile is Alice; the profile menu that opens with her is closed and the options notice
    // that follows is answered No.
    private static void PlayAsAlice()
    {
        Game.Boot();
        MainMenuScenes.Register();
        BootScenes.CreateFirstProfile("Alice");
        Click("CloseMenu_Profile_Button");
        Assert.StartsWith("Welcome to the universe", GameObject.Find("Exit_Game_Notification_Text_Message").GetComponent<TextMesh>().text);
        Click("Exit_Game_No");
        Assert.Null(GameObject.Find("Exit_Game_Notification_Menu(Clone)"));
    }

    private static void NoErrors()
    {
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
    }

    [Fact]
    public void CreateProfiles()
    {
        Game.Boot();
        Assert.Equal("Welcome  \nAlice", BootScenes.CreateFirstProfile("Alice"));
        NewProfile("Bob");
        Assert.Equal("Alice,Bob*", Users());
        Assert.Equal("Welcome  \nBob", BootScenes.Greeting());

        NewProfile("");
        Host.Type("Bob");
        Click("Imput_Yes");
        Assert.Equal(0f, GameObject.Find("Profile_Already_Exists_Notification").transform.position.z);
        Click("Profile_Already_Exists_Yes");
        Host.Type("\b\b\bC@rl");
        Host.Frame();
        Click("Imput_Yes");
        Assert.Equal("Alice,Bob,Crl*", Users());

        NewProfile("Dan");
        Click("New_Profile_Button");
        Assert.Contains("You already have 4 profiles. \n In order to create a new profile \n delete an existing one.", Host.Labels);
        Host.Click(new Vector2(10f, 10f));
        Host.Frames(30);
        Assert.Empty(Host.Labels);
        Assert.Equal("Alice,Bob,Crl,Dan*", Users());
        NoErrors();
    }

    [Fact]
    public void SelectAProfile()
    {
        PlayAsAlice();
        Click("Button_ProfileMenu");
        NewProfile("Bob");
        Assert.Equal("Welcome  \nBob", BootScenes.Greeting());
        Click("Camp_1_Text");
        Click("CloseMenu_Profile_Button");
        Assert.Equal("Alice*,Bob", Users());
        Assert.Equal("Welcome  \nAlice", BootScenes.Greeting());
        NoErrors();
    }

    [Fact]
    public void DeleteProfilesAndTheirSaves()
    {
        PlayAsAlice();
        Click("Button_ProfileMenu");
        NewProfile("Bob");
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
        Assert.Equal("N/A*", Users());
        Assert.Equal("Please create  \n a profile...", BootScenes.Greeting());
        Assert.Equal("Welcome  \nEve", BootScenes.CreateFirstProfile("Eve"));
        NoErrors();
    }
}
