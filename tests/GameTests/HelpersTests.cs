// Jobs 17-20: the helpers around play - hint, click-spam penalty, help scroll and tutorial, skipping a minigame.
using System.Linq;
using UnityEngine;
using Xunit;

public class HelpersTests
{
    private static LoadHint Meter { get { return GameObject.Find("Main Camera").GetComponent<LoadHint>(); } }

    private static void NoErrors()
    {
        Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
    }

    [Fact]
    public void AFullHintMeterPointsAtAnObjectStillToFindWithAnArrowThatPansThere()
    {
        LevelScenes.Play("C00L00A");
        HelpersScenes.Register();
        LevelScenes.Dialogue();
        // empty: no hint
        Host.ClickObject(GameObject.Find("zzzBubble"));
        Assert.Null(GameObject.Find("zzParticleSystemLoop(Clone)"));
        // all found but the gloves; the last one found with the meter full, which is kept on the profile
        string[] others = LevelScenes.Save("C00L00A").ProjectHiddenObjectLevel_TemplateList.Select(o => o.ObjectName)
            .Where(n => !n.Contains("_Object_") && !n.Contains("Glove")).ToArray();
        foreach (string name in others.Skip(1))
            LevelScenes.Click(name);
        Assert.True(Host.RunUntil(() => Meter.isLoadedHint, 600));
        LevelScenes.Click(others[0]);
        LevelScenes.Restart();
        HelpersScenes.Register();
        LevelScenes.Continue("C00L00A");
        Assert.True(Meter.isLoadedHint);

        // the level camera's view: the room's 19.2 x 10.8 at z = 0, zoomed in; the gloves are above it
        GameObject camera = GameObject.Find("Main Camera");
        camera.camera.fieldOfView = 20.4f;
        for (int i = 0; i < 4; i++)
            Host.Scroll(1f);
        Host.ClickObject(GameObject.Find("zzzBubble"));

        Vector3 hinted = GameObject.Find("zzParticleSystemLoop(Clone)").transform.position + new Vector3(0f, 0f, 0.5f);
        Assert.Contains(hinted, new[] { "Glove_0", "Glove_1" }.Select(g => GameObject.Find("clickMe_randomPairObj_" + g).transform.position));
        Assert.False(Meter.isLoadedHint);
        Host.ClickObject(GameObject.Find("ArrowForObjectHint"));
        Host.Seconds(2);
        Assert.True(camera.transform.position.x < -1f && camera.transform.position.y > 1f, camera.transform.position.ToString());
        Assert.Null(GameObject.Find("ArrowForObjectHint"));
        NoErrors();
    }

    [Fact]
    public void ClickSpamPutsThePlayerInPenitenceForAWhile()
    {
        LevelScenes.Play("C00L00A");
        LevelScenes.Dialogue();
        GameObject camera = GameObject.Find("Main Camera");
        UserPenaltyScript penalty = camera.GetComponent<UserPenaltyScript>();
        string[] listed = LevelScenes.Save("C00L00A").ProjectHiddenObjectLevel_TemplateList.Select(o => o.ObjectName)
            .Where(n => n.Contains("_randomObj_")).ToArray();
        for (int i = 0; i < 4; i++)
            Host.Scroll(1f);
        System.Action spam = () => { for (int i = 0; i < 4; i++) Host.Click(new Vector2(100f, 500f)); };
        // clicks older than 3 s no longer count; a click that finds an object starts the count again
        spam();
        Host.Seconds(3.1f);
        spam();
        Host.ClickObject(GameObject.Find(listed[0]));
        spam();
        Assert.False(penalty.playerIsInPenitence);

        Host.Click(new Vector2(100f, 500f));
        Assert.True(penalty.playerIsInPenitence);
        Assert.Contains("grey", HardwareCursor.Cursor.Active.ImageFile);
        Host.ClickObject(GameObject.Find(listed[1]));
        Host.KeyDown(KeyCode.RightArrow);
        Host.Seconds(1.5f);
        Host.KeyUp(KeyCode.RightArrow);
        Assert.Contains("_50", HardwareCursor.Cursor.Active.ImageFile);
        Assert.Equal(0f, camera.transform.position.x);
        Assert.DoesNotContain(LevelScenes.Save("C00L00A").ProjectHiddenObjectLevel_TemplateList, o => o.ObjectName == listed[1] && o.ObjectFound);

        Host.Seconds(1.5f);
        Assert.False(penalty.playerIsInPenitence);
        Assert.EndsWith("/Cursor/cursor_resised.cur", HardwareCursor.Cursor.Active.ImageFile);
        Host.ClickObject(GameObject.Find(listed[1]));
        Host.Seconds(1f);
        Assert.Contains(LevelScenes.Save("C00L00A").ProjectHiddenObjectLevel_TemplateList, o => o.ObjectName == listed[1] && o.ObjectFound);
        NoErrors();
    }
}
