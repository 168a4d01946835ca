// Jobs 11-16: the hidden-object levels, played by clicks from a level the profile "Ann" was saved at (Game.Play).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static LevelScenes;

/// <summary>
/// Each fact starts from Game.Play or Game.BootPlayer, so the level saves read through Saved belong
/// to that run's fresh data folder.
/// </summary>
public class LevelTests
{
    private static List<string> List()
    {
        // These are the twelve text lines of the list's current page, objectText0 to objectText11.
        return Enumerable.Range(0, 12).Select(i => GameObject.Find("objectText" + i).GetComponent<TextMesh>().text).ToList();
    }

    private static string Font(string line)
    {
        // Found and unfound names are told apart only by the font of their line:
        // BRITANIC_Obj_Found against the Not_Found fonts that LevelScenes registers.
        return GameObject.Find("objectText" + List().IndexOf(line)).GetComponent<TextMesh>().font.name;
    }

    // how far ahead of the level camera an entry of the list is: within what the camera shows (its far plane, as
    // ModifyCameraFar sets it), with the page arrows
    private static void AssertShownWithArrows(string name)
    {
        Camera camera = GameObject.Find("Main Camera").camera;
        float depth = camera.WorldToScreenPoint(GameObject.Find(name).transform.position).z;
        // The z of WorldToScreenPoint is the distance in front of the camera. It has to lie
        // between 0 and the far plane, and it must match the page arrow's distance to 0 decimals.
        Assert.InRange(depth, 0f, camera.far);
        Assert.Equal(camera.WorldToScreenPoint(GameObject.Find("textArrowLeft").transform.position).z, depth, 0);
    }

    private static float Alpha(string name)
    {
        // The alpha of the material's colour is what the stove's fades change.
        return GameObject.Find(name).renderer.material.color.a;
    }

    [Fact]
    public void FirstVisitPicksObjectsByDifficultySavesThemAndListsThem()
    {
        Game.Play("CP00L00");

        // Easy: 16 of the 22 random objects, the pair group, the quest object and the door, none found yet
        List<ProjectHiddenObjectLevel_Template> saved = Saved("CP00L00");
        // CP00L00 registers 22 random objects, and Easy keeps 16 of them in the save.
        Assert.Equal(16, saved.Count(o => o.ObjectName.StartsWith("clickMe_randomObj_")));
        Assert.Equal(new[] { "clickMe_Object_Closed_00", "clickMe_Object_Opened_00", "clickMe_questObj_Axe",
            "clickMe_randomPairObj_Glove_0", "clickMe_randomPairObj_Glove_1" },
            saved.Select(o => o.ObjectName).Where(n => !n.Contains("_randomObj_")).OrderBy(n => n));
        Assert.DoesNotContain(saved, o => o.ObjectFound);
        Assert.Contains("Ann_CP00L00", Game.SavedProfiles());
        // the first page of the list: one line per name, the pair group counted
        IEnumerable<string> names = saved.Where(o => !o.ObjectName.Contains("_Object_"))
            .Select(o => o.ObjectName.Split('_')[2]).Distinct().Select(n => n == "Glove" ? "(2) Glove" : n);
        // Take(12) gives the first page, in save order.
        Assert.Equal(names.Take(12), List());
        AssertShownWithArrows("objectText11");
        Game.AssertNoErrors();
    }

    [Fact]
    public void AFoundObjectIsCrossedOutRemovedCountedSavedAndStaysFound()
    {
        Game.Play("CP00L00");
        Game.Dialogue();
        List<ProjectHiddenObjectLevel_Template> saved = Saved("CP00L00");
        string found = saved.First(o => o.ObjectName.StartsWith("clickMe_randomObj_")).ObjectName;
        string name = found.Split('_')[2];
        // This is a random object that the difficulty left out of the save, so clicking it must do
        // nothing.
        GameObject unlisted = ((GameObject[])Object.FindObjectsOfType(typeof(GameObject)))
            .First(go => go.name.StartsWith("clickMe_randomObj_") && !saved.Any(o => o.ObjectName == go.name));

        Host.ClickObject(unlisted);
        Click(found);
        // The axe counts as a find too. Click walks its story dialogue.
        Click("clickMe_questObj_Axe");
        Host.Seconds(4);

        Assert.Null(GameObject.Find(found));
        Assert.NotNull(GameObject.Find(unlisted.name));
        Assert.Equal("BRITANIC_Obj_Found", Font(name));
        // the counter: 2 of the 19 objects to find (the door is not one)
        Assert.Equal(0.09f + 2 * 1.16f / 19, GameObject.Find("_progres particle1").transform.localScale.x, 4);
        Assert.Equal(new[] { found, "clickMe_questObj_Axe" }.OrderBy(n => n), Saved("CP00L00").Where(o => o.ObjectFound).Select(o => o.ObjectName).OrderBy(n => n));

        // back in the level later: still found; with the axe found the stove opens (wood in after 3 s, door out after 5 s)
        Game.Restart();
        Game.Play();
        Assert.Null(GameObject.Find(found));
        Assert.Equal("BRITANIC_Obj_Found", Font(name));
        // Right after the load the wood is still hidden (alpha 0) and the door is shown (alpha 1).
        // Six seconds covers both fades.
        Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("Animation_Lemne"), Alpha("Animation_Soba_Usa_Deschisa") });
        Host.Seconds(6);
        Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Animation_Lemne"), Alpha("Animation_Soba_Usa_Deschisa") });
        Game.AssertNoErrors();
    }

    [Fact]
    public void AContainerOpensWithItsSoundIsRestoredOpenAndCloses()
    {
        Game.Play("CP00L00");
        Game.Dialogue();
        GameObject closed = GameObject.Find("clickMe_Object_Closed_00"), opened = GameObject.Find("clickMe_Object_Opened_00");
        Vector3 place = closed.transform.position;
        // The door sound gets a clip with a length, so the source has something to play when the
        // container opens.
        GameObject.Find("Main Camera").GetComponent<SoundManager>().P00L00_fx_door_open = new AudioClip { length = 1f };
        Host.Seconds(2);

        Host.ClickObject(closed);
        Host.Frames(15);

        Assert.Contains(GameObject.Find("Main Camera").GetComponents<AudioSource>(), a => a.isPlaying);
        // A hidden piece is moved to x = -1000 rather than destroyed, and the shown piece takes
        // the closed one's place.
        Assert.Equal(-1000f, closed.transform.position.x);
        Assert.Equal(place.x, opened.transform.position.x);
        Assert.Equal(new[] { "clickMe_Object_Closed_00" }, Saved("CP00L00").Where(o => o.ObjectOpened).Select(o => o.ObjectName));

        Game.Restart();
        Game.Play();
        closed = GameObject.Find("clickMe_Object_Closed_00");
        opened = GameObject.Find("clickMe_Object_Opened_00");
        Assert.Equal(-1000f, closed.transform.position.x);
        Assert.Equal(place.x, opened.transform.position.x);

        // closed again: the opened piece goes, the closed one is back, and the save is as at the first visit
        Host.Seconds(2);
        Host.ClickObject(opened);
        Host.Frames(15);
        Assert.Equal(-1000f, opened.transform.position.x);
        Assert.Equal(place.x, closed.transform.position.x);
        Assert.Equal(new[] { "clickMe_Object_Opened_00" }, Saved("CP00L00").Where(o => o.ObjectOpened).Select(o => o.ObjectName));
        Game.AssertNoErrors();
    }

    [Fact]
    public void DialoguesAdvanceOnAcceptCloseOnCancelAndGoInTheDiary()
    {
        Game.Play("CP00L00");

        // Accept walks both opening lines, and Dialogue returns them in order.
        Assert.Equal(new[] { "The storm cut the road. I need shelter for the night.",
            "This old cabin will have to do. First, a fire." }, Game.Dialogue());
        Host.ClickObject(GameObject.Find("clickMe_questObj_Axe"));
        // Cancel closes the axe's story after its single line.
        Assert.Equal(new[] { "An axe! Just what I need to chop wood." }, Game.Dialogue("DialogueCancel"));

        // Once the dialogue has gone, its click blocker is removed and the Accept button no longer
        // takes clicks.
        Assert.True(Host.RunUntil(() => GameObject.Find("ClickBlocker") == null, 300));
        Assert.False(GameObject.Find("DialogueAccept").collider.enabled);
        // The opening dialogue goes into the diary with the ProjectCustomDialogues% prefix and the
        // object's story goes in without it, the same forms DiaryTests.Entries builds.
        Assert.Contains("ProjectCustomDialogues%CP00L00%Begin", Game.SavedProfiles());
        Assert.Contains("CP00L00%Axe", Game.SavedProfiles());
        Game.AssertNoErrors();
    }

    [Fact]
    public void ALevelTriggerLeadsToItsLevelAfterItsDialogue()
    {
        Game.Play("C00L00");
        Game.Dialogue();
        // its dialogue cancelled, the logbook stays where it is
        Host.ClickObject(GameObject.Find("clickMe_questObj_Logbook"));
        Game.Dialogue("DialogueCancel");
        Host.Seconds(3);
        Assert.DoesNotContain(Saved("C00L00"), o => o.ObjectFound);
        Assert.NotNull(GameObject.Find("clickMe_questObj_Logbook"));

        // This time Click accepts the story, so the logbook is found and leads away.
        Click("clickMe_questObj_Logbook");

        // The lateral transition appears first, and then C00L00A is loaded.
        Assert.True(Host.RunUntil(() => GameObject.Find("Tranzitie Laterala(Clone)") != null, 300));
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "C00L00A", 300));
        Assert.Equal(new[] { "The storeroom. Full of spare parts." }, Game.Dialogue());
        // The logbook is saved as found in C00L00's save, and the profile's location has moved on.
        Assert.Contains(Saved("C00L00"), o => o.ObjectName == "clickMe_questObj_Logbook" && o.ObjectFound);
        Assert.Contains("CurrentLocation=\"C00L00A\"", Game.SavedProfiles());
        Game.AssertNoErrors();
    }

    [Fact]
    public void ACompletedLevelEndsWithItsDialogueAndGoesOnToTheNextLevel()
    {
        Game.Play("C00L00A");
        Game.Dialogue();

        // Every listed object is found except the container pieces, which are not finds.
        foreach (ProjectHiddenObjectLevel_Template o in Saved("C00L00A").Where(o => !o.ObjectName.Contains("_Object_")))
            Click(o.ObjectName);

        Assert.Equal(new[] { "Back to the deck." }, Game.Dialogue());
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "C00L00", 300));
        Assert.Equal(new[] { "An old ship. How did I get here?" }, Game.Dialogue());
        Assert.Contains("CurrentLocation=\"C00L00\"", Game.SavedProfiles());
        Game.AssertNoErrors();
    }

    [Fact]
    public void ShapeObjectsAreSoughtAfterTheTextList()
    {
        Game.Play("C00L00");
        Game.Dialogue();
        // Shape entries are left out, and OrderBy on a bool puts the logbook last because false
        // sorts first. The logbook leads away to C00L00A, so everything else in C00L00 has to be
        // found before it.
        foreach (ProjectHiddenObjectLevel_Template o in Saved("C00L00")
            .Where(o => !o.ObjectName.Contains("_Object_") && !o.ObjectName.Contains("_shape_")).OrderBy(o => o.ObjectName.Contains("Logbook")))
            Click(o.ObjectName);
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "C00L00A", 300));
        // the storeroom completed, the story goes back to C00L00
        Game.Dialogue();
        foreach (ProjectHiddenObjectLevel_Template o in Saved("C00L00A").Where(o => !o.ObjectName.Contains("_Object_")))
            Click(o.ObjectName);
        Game.Dialogue();
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "C00L00", 300));

        // This waits for the switch to shapes: MenuSquares is up and the text list's TextContainer
        // is gone.
        Assert.True(Host.RunUntil(() => GameObject.Find("MenuSquares") != null && GameObject.Find("TextContainer") == null, 300));
        Click("clickMe_questObj_Amulet");

        Assert.Equal(new[] { "This ship keeps its secrets well." }, Game.Dialogue());
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "MiniGame_01", 600));
        Game.AssertNoErrors();
    }

    [Fact]
    public void TheShapeListPagesOnToTheFifthPage()
    {
        // C01L00 on Hard, its 30 random objects sought by their shapes, 7 a page
        Game.BootPlayer("C01L00", Difficulty.Hard);
        // The level's XML is written over after the boot and before Play, so the level reads one
        // template with ShapeRepresentation set to true.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "C01L00.xml"), "<HiddenObjectLevel_Loaders><HiddenObjectLevel_Templates>"
            + "<HiddenObjectLevel_Template ENGGuiName=\"_random\" ShapeRepresentation=\"true\" LevelTrigger=\"N/A\" ENGGamePlayStoryDialog=\"N/A\" />"
            + "</HiddenObjectLevel_Templates></HiddenObjectLevel_Loaders>");
        Game.Play();
        Game.Dialogue();
        Click("clickMe_questObj_Cellar+door");
        Assert.True(Host.RunUntil(() => GameObject.Find("TextContainer") == null, 300));
        // The static list is read only once the cellar door's find has brought up the shape list.
        List<ProjectHiddenObjectLevel_Template> shapes = HorizontalGUIObjectTextList.usedObjectListForShape;
        // Index 28 is the first entry of the fifth page, since 4 pages of 7 make 28.
        string fifthPage = shapes[28].ObjectName + "_NotFound";
        // Its _NotFound texture is registered so that shapeObj0 has a texture to show on the fifth
        // page.
        Host.RegisterAsset(fifthPage, () => new Texture2D(1, 1) { name = fifthPage });

        foreach (ProjectHiddenObjectLevel_Template o in shapes.Take(28).ToList())
            Click(o.ObjectName);
        Host.Seconds(4);

        Assert.Equal(30, shapes.Count);
        // With ?. a missing texture gives null, so the assert fails rather than throwing.
        Assert.Equal(fifthPage, GameObject.Find("shapeObj0").renderer.material.mainTexture?.name);
        AssertShownWithArrows("shapeObj0");
        Game.AssertNoErrors();
    }
}
