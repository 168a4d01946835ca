using System.IO;
using UnityEngine;
using Xunit;

public class ExtrasTests
{
    // A game booted to the main menu with one saved profile, Ann, whose story has reached the location.
    private static void BootWithProfile(string location, bool finished)
    {
        string data = Game.Fresh();
        File.WriteAllText(Path.Combine(data, "ProjectUserDetails.xml"), "<ProjectUserDetails_Loaders><ProjectUserDetails_TemplateList>"
            + "<ProjectUserDetails_Template UserName=\"Ann\" LastLoaded=\"true\" CurrentLocation=\"" + location + "\" UserHintTimer=\"0\" GameFinished=\""
            + (finished ? "true" : "false") + "\" DificultySetting=\"1\" /></ProjectUserDetails_TemplateList></ProjectUserDetails_Loaders>");
        BootScenes.BootToMainMenu();
        MinigameScenes2.Register();
    }

    private static void Click(string name, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Host.ClickObject(GameObject.Find(name));
            Host.Frames(45);
        }
    }

    // At MiniGame_08 the minigames up to it are unlocked (16, 17, 18, 19, 20, 01, 02, 04, 05, 06, 08) and the rest not;
    // the concept art waits for the end of the game.
    [Fact]
    public void ExtrasPlaysTheMinigamesTheStoryHasReached()
    {
        BootWithProfile("MiniGame_08", false);
        Click("Button_MM_Extras");
        Click("Extras_Menu_Concepts");
        Click("Concepts_Paper");
        Assert.Equal(21f, GameObject.Find("Submenu_Big").transform.position.z);
        Click("Concepts_Close_Button");

        Click("Extras_Menu_Minigames");
        Click("Minigames_Prev_Button", 4);
        Click("Minigames_Play");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Click("Minigames_Prev_Button");
        Click("Minigames_Play");
        Assert.Equal("MiniGame_08", Application.loadedLevelName);
        Assert.True(GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras);
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
    }

    // After the end of the game every minigame can be replayed: won, it returns to the main menu; the concept art opens.
    [Fact]
    public void AMinigameReplayedFromExtrasReturnsToTheMainMenu()
    {
        BootWithProfile("C02L02_cutscene_08", true);
        Click("Button_MM_Extras");
        Click("Extras_Menu_Minigames");
        Click("Minigames_Next_Button", 2);
        Click("Minigames_Play");
        Assert.Equal("MiniGame_18", Application.loadedLevelName);
        foreach (string shoe in new[] { "1_L", "1_R", "2_L", "2_R" })
        {
            Host.DragObject(GameObject.Find("Shoe_" + shoe), GameObject.Find("Hitzone_" + shoe).transform.position, 5);
            Host.Frames(10);
        }
        Host.Seconds(3f);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Click("Button_MM_Extras");
        Click("Extras_Menu_Concepts");
        Click("Concepts_Paper");
        Assert.Equal(-1f, GameObject.Find("Submenu_Big").transform.position.z);
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
    }
}
