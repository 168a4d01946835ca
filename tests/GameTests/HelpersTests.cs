// Jobs 17-20: the helpers around play - hint, click-spam penalty, help scroll and tutorial, skipping a minigame.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact boots its own game and its own data folder, so the hint and skip meters, the click
/// count and Ann's saves all start from what the test writes.
/// </summary>
public class HelpersTests
{
    /// <summary>
    /// It is looked up again on every read because Game.Restart brings in a new scene and a new
    /// Main Camera, and a component held from before would belong to the old one.
    /// </summary>
    private static LoadHint Meter { get { return GameObject.Find("Main Camera").GetComponent<LoadHint>(); } }

    [Fact]
    public void AFullHintMeterPointsAtAnObjectStillToFindWithAnArrowThatPansThere()
    {
        Game.Play("C00L00A");
        Game.Dialogue();
        // empty: no hint
        Host.ClickObject(GameObject.Find("zzzBubble"));
        // With the meter not yet full, the bubble click must spawn no particle. The particle's
        // clone is what marks the hinted object further down.
        Assert.Null(GameObject.Find("zzParticleSystemLoop(Clone)"));
        // all found but the gloves; the last one found with the meter full, which is kept on the profile
        string[] others = LevelScenes.Saved("C00L00A").Select(o => o.ObjectName)
            .Where(n => !n.Contains("_Object_") && !n.Contains("Glove")).ToArray();
        // Every object but others[0] is found first. LevelScenes.Click also walks any story
        // dialogue a find opens, so the next click is not blocked by it.
        foreach (string name in others.Skip(1))
            LevelScenes.Click(name);
        Assert.True(Host.RunUntil(() => Meter.isLoadedHint, 600));
        LevelScenes.Click(others[0]);
        // Restart reuses Application.persistentDataPath and puts the statics back, so isLoadedHint
        // being true after Play can only come from what was written to disk.
        Game.Restart();
        Game.Play();
        Assert.True(Meter.isLoadedHint);

        // the level camera's view: the room's 19.2 x 10.8 at z = 0, zoomed in; the gloves are above it
        GameObject camera = GameObject.Find("Main Camera");
        // In C00L00A the gloves take slots 20 and 21 of LevelScenes.Level. That puts them at x =
        // -12 + 2*3 = -6 and -3, and y = 1 + 2*3 = 7, above the room's top at 5.4. Zooming in
        // keeps them off screen, which is the case that brings up ArrowForObjectHint.
        camera.camera.fieldOfView = 20.4f;
        for (int i = 0; i < 4; i++)
            Host.Scroll(1f);
        Host.ClickObject(GameObject.Find("zzzBubble"));

        // The particle stands 0.5 nearer the camera than its object, so adding 0.5 to z gives back
        // the object's position. Either glove of the pair may be the one chosen.
        Vector3 hinted = GameObject.Find("zzParticleSystemLoop(Clone)").transform.position + new Vector3(0f, 0f, 0.5f);
        Assert.Contains(hinted, new[] { "Glove_0", "Glove_1" }.Select(g => GameObject.Find("clickMe_randomPairObj_" + g).transform.position));
        Assert.False(Meter.isLoadedHint);
        // Clicking the arrow pans the camera up and to the left toward the gloves (x < -1, y > 1),
        // and the arrow is removed.
        Host.ClickObject(GameObject.Find("ArrowForObjectHint"));
        Host.Seconds(2);
        Assert.True(camera.transform.position.x < -1f && camera.transform.position.y > 1f, camera.transform.position.ToString());
        Assert.Null(GameObject.Find("ArrowForObjectHint"));
        Game.AssertNoErrors();
    }

    [Fact]
    public void ClickSpamPutsThePlayerInPenitenceForAWhile()
    {
        Game.Play("C00L00A");
        Game.Dialogue();
        GameObject camera = GameObject.Find("Main Camera");
        UserPenaltyScript penalty = camera.GetComponent<UserPenaltyScript>();
        string[] listed = LevelScenes.Saved("C00L00A").Select(o => o.ObjectName)
            .Where(n => n.Contains("_randomObj_")).ToArray();
        for (int i = 0; i < 4; i++)
            Host.Scroll(1f);
        // These are four clicks at one screen point that finds no listed object. A fifth within 3
        // s is what starts the penalty, as the lone click below shows.
        System.Action spam = () => { for (int i = 0; i < 4; i++) Host.Click(new Vector2(100f, 500f)); };
        // clicks older than 3 s no longer count; a click that finds an object starts the count again
        spam();
        // The 3.1 s wait lets the first four clicks expire, so only the second four count.
        Host.Seconds(3.1f);
        spam();
        // The find resets the count, so the four clicks before it do not add up with the four
        // after it.
        Host.ClickObject(GameObject.Find(listed[0]));
        spam();
        Assert.False(penalty.playerIsInPenitence);

        Host.Click(new Vector2(100f, 500f));
        Assert.True(penalty.playerIsInPenitence);
        Assert.Contains("grey", HardwareCursor.Cursor.Active.ImageFile);
        // During the penalty a click on a listed object is ignored and the right arrow does not
        // pan the camera. The cursor image carries _50 halfway through.
        Host.ClickObject(GameObject.Find(listed[1]));
        Host.KeyDown(KeyCode.RightArrow);
        Host.Seconds(1.5f);
        Host.KeyUp(KeyCode.RightArrow);
        Assert.Contains("_50", HardwareCursor.Cursor.Active.ImageFile);
        Assert.Equal(0f, camera.transform.position.x);
        Assert.DoesNotContain(LevelScenes.Saved("C00L00A"), o => o.ObjectName == listed[1] && o.ObjectFound);

        // About three seconds after the penalty began it is over and the default cursor is back,
        // so the same object can now be found.
        Host.Seconds(1.5f);
        Assert.False(penalty.playerIsInPenitence);
        Assert.EndsWith("/Cursor/cursor_resised.cur", HardwareCursor.Cursor.Active.ImageFile);
        Host.ClickObject(GameObject.Find(listed[1]));
        Host.Seconds(1f);
        Assert.Contains(LevelScenes.Saved("C00L00A"), o => o.ObjectName == listed[1] && o.ObjectFound);
        Game.AssertNoErrors();
    }

    private static string Page { get { return GameObject.Find("PageNumberScroll").GetComponent<TextMesh>().text; } }

    /// <summary>
    /// The scroll counts as open while its collider is enabled.
    /// </summary>
    private static bool ScrollOpen { get { return GameObject.Find("ScrollColider").collider.enabled; } }

    // Opens (HelpButton) or closes the scroll; the end of its clip fires TestFunction.
    private static void Scroll(string button)
    {
        Host.ClickObject(GameObject.Find(button));
        // The 1.5 s wait lets the scroll's clip play out before its end event is sent by hand.
        Host.Seconds(1.5f);
        Host.SendMessage(GameObject.Find("Scroll"), "TestFunction", null);
    }

    [Fact]
    public void TheFirstLevelOpensTheHelpScrollAndShowsTheTutorialPanels()
    {
        Game.BootPlayer("CP00L00", null); // the first run: Play asks for the difficulty
        // With no difficulty saved, Play opens the difficulty choice, and Easy then Apply starts
        // the level.
        foreach (string button in new[] { "Button_MM_Play", "DifficultyEasy", "DifficultyApply" })
            Game.Click(button);
        Game.Dialogue();
        // the first run opens the scroll at its first page a few seconds after the level's dialogue
        Assert.False(ScrollOpen);
        Assert.True(Host.RunUntil(() => ScrollOpen, 300));
        Assert.Equal("1", Page);
        // A clickable transparent background sits behind the first-run scroll and goes away with
        // it on close.
        Assert.True(GameObject.Find("TransparentBgScroll").collider.enabled);
        Host.Seconds(1.5f);
        Host.SendMessage(GameObject.Find("Scroll"), "TestFunction", null);
        Scroll("closeScrollButton");
        Assert.False(ScrollOpen || GameObject.Find("TransparentBgScroll").collider.enabled);

        Scroll("HelpButton");
        Assert.True(ScrollOpen);
        // Two next clicks from page 1 reach page 3, and one previous click returns to page 2.
        Host.ClickObject(GameObject.Find("nextPageScrollButton"));
        Host.ClickObject(GameObject.Find("nextPageScrollButton"));
        Assert.Equal("3", Page);
        Host.ClickObject(GameObject.Find("prevPageScrollButton"));
        Assert.Equal("2", Page);
        Scroll("closeScrollButton");
        Assert.False(ScrollOpen);

        // the second random object found brings the zoom tutorial: the level waits until its button is clicked and
        // the camera has shown the zoom
        string[] randoms = LevelScenes.Saved("CP00L00").Select(o => o.ObjectName)
            .Where(n => n.Contains("_randomObj_")).ToArray();
        LevelScenes.Click(randoms[0]);
        LevelScenes.Click(randoms[1]);
        Host.Seconds(1f);
        Assert.Equal("Zoom in - zoom out tutorial", GameObject.Find("TitleText").GetComponent<TextMesh>().text);
        // This click falls while the panel is up and is not counted as a find, which is checked
        // below.
        Host.ClickObject(GameObject.Find(randoms[2]));
        Host.ClickObject(GameObject.Find("ApplyButton"));
        Assert.Null(GameObject.Find("HelpPanel(Clone)"));
        GameObject camera = GameObject.Find("Main Camera");
        // The camera first moves in past z = -23 to show the zoom. It is back at -30 by the time
        // the blocker switches off.
        Assert.True(Host.RunUntil(() => camera.transform.position.z > -23f, 300));
        Assert.True(Host.RunUntil(() => !GameObject.Find("AllAssetsBlocker").collider.enabled, 300));
        Assert.Equal(-30f, camera.transform.position.z, 3);
        Assert.DoesNotContain(LevelScenes.Saved("CP00L00"), o => o.ObjectName == randoms[2] && o.ObjectFound);
        LevelScenes.Click(randoms[2]);
        Host.Seconds(1f);
        Assert.Contains(LevelScenes.Saved("CP00L00"), o => o.ObjectName == randoms[2] && o.ObjectFound);
        Game.AssertNoErrors();
    }

    [Fact]
    public void AFullSkipMeterSkipsTheMinigameAfterYesNotAfterNo()
    {
        MinigameScenes.Play("MiniGame_03");
        GameObject bubble = GameObject.Find("zzzBubble");
        AnimationState sign = GameObject.Find("SkipSign").animation["Hint_Skip_Rotate"];
        Host.ClickObject(bubble);
        // With the skip meter not full, the bubble opens no confirm dialog.
        Assert.Null(GameObject.Find("ConfirmDialog(Clone)"));

        Assert.True(Host.RunUntil(() => Meter.isLoadedSkip, 900));
        Host.ClickObject(bubble);
        Assert.Equal("Are you sure you want to\n skip this puzzle?", GameObject.Find("SkipText").GetComponent<TextMesh>().text);
        // The skip sign's rotate clip runs at speed 1 while the confirm dialog is up and stops at
        // speed 0 once it closes.
        Assert.Equal(1f, sign.speed);
        Host.ClickObject(GameObject.Find("SkipNo"));
        Assert.True(Host.RunUntil(() => GameObject.Find("ConfirmDialog(Clone)") == null, 60));
        Assert.Equal(0f, sign.speed);
        // No keeps the meter full and opens no dialogue, so the player can still skip later.
        Assert.True(Meter.isLoadedSkip);
        Assert.False(DialogueManager.thisEnabled);

        Host.ClickObject(bubble);
        // Yes spends the meter and skips the puzzle, and the minigame's closing dialogue follows.
        Host.ClickObject(GameObject.Find("SkipYes"));
        Assert.Null(GameObject.Find("ConfirmDialog(Clone)"));
        Assert.Equal(0f, sign.speed);
        Assert.False(Meter.isLoadedSkip);
        Assert.True(Host.RunUntil(() => DialogueManager.thisEnabled, 300));
        Assert.Equal("Found every difference.", Game.DialogueLine());
        Game.AssertNoErrors();
    }
}
