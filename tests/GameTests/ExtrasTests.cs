using UnityEngine;
using Xunit;
using static Game;

public class ExtrasTests
{
    // In C01L01A, a sub-room past MiniGame_08, the minigames so far are unlocked (16, 17, 18, 19, 20, 01, 02, 04, 05,
    // 06, 08; the spot-the-difference ones are not in Extras) and the next, 09, not; the concept art waits for the end.
    [Fact]
    public void ExtrasPlaysTheMinigamesTheStoryHasReached()
    {
        BootPlayer("C01L01A");
        Click("Button_MM_Extras");
        Click("Extras_Menu_Concepts");
        Click("Concepts_Paper");
        // Locked concept art keeps the big submenu at z 21; the finished game in the next test
        // brings it to -1.
        Assert.Equal(21f, GameObject.Find("Submenu_Big").transform.position.z);
        Click("Concepts_Close_Button");

        Click("Extras_Menu_Minigames");
        // Four back from the first slot is a locked minigame, and Play there leaves the main menu
        // loaded; one more back is MiniGame_08.
        Click("Minigames_Prev_Button", 4);
        Click("Minigames_Play");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Click("Minigames_Prev_Button");
        Click("Minigames_Play");
        Assert.Equal("MiniGame_08", Application.loadedLevelName);
        // The manager holds this flag so that a won minigame returns to the main menu rather than
        // going on with the story.
        Assert.True(GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras);
        AssertNoErrors();
    }

    // After the end of the game every minigame can be replayed: won, it returns to the main menu; the concept art opens.
    [Fact]
    public void AMinigameReplayedFromExtrasReturnsToTheMainMenu()
    {
        BootPlayer("C02L02_cutscene_08", finished: true);
        Click("Button_MM_Extras");
        Click("Extras_Menu_Minigames");
        // Two on from the first slot is MiniGame_18.
        Click("Minigames_Next_Button", 2);
        Click("Minigames_Play");
        Assert.Equal("MiniGame_18", Application.loadedLevelName);
        foreach (string shoe in new[] { "1_L", "1_R", "2_L", "2_R" })
        {
            // Each shoe is dropped on the hit zone with the same suffix, and ten frames pass
            // before the next drag.
            Host.DragObject(GameObject.Find("Shoe_" + shoe), GameObject.Find("Hitzone_" + shoe).transform.position, 5);
            Host.Frames(10);
        }
        // Three seconds let the won minigame leave for the main menu.
        Host.Seconds(3f);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Click("Button_MM_Extras");
        Click("Extras_Menu_Concepts");
        Click("Concepts_Paper");
        Assert.Equal(-1f, GameObject.Find("Submenu_Big").transform.position.z);
        AssertNoErrors();
    }
}
