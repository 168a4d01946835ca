// Jobs 21-23: the diary, a cutscene replayed from it, the cutscenes, for a returning player with the diary entries the
// game saved so far (Game.BootPlayer); the clips of a cutscene fire their animation events through Host.SendMessage,
// as the engine would.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class DiaryTests
{
    // The diary saved by the middle of chapter 2: cutscenes (picture and link), level dialogues and found objects' stories.
    private static readonly string Diary = Entries("Chapter1", "CP00L00_cutscene_10 CP00L00%Begin CP00L00%Done CP00L00_cutscene_11")
        + " " + Entries("Chapter2", "C00L00_cutscene_00 C00L00%Begin C00L00%Logbook C00L00A%Begin C00L00A%Gear C00L00A%Done"
        + " C00L00%Done MiniGame_01%Begin MiniGame_01%Done MiniGame_02%Begin MiniGame_02%Done C00L01%Begin C00L01%Hatch"
        + " C00L01A%Begin C00L01A%Letter C00L01A%Done C00L01%Cabin+door C00L01B%Begin C00L01B%Photo C00L01B%Done"
        + " C00L01%Done MiniGame_03%Begin");

    /// <summary>
    /// Each item becomes its own entry, and entries are joined by single spaces. For example,
    /// ("Chapter4", "C02L00_cutscene_06") gives "Chapter4##C02L00_cutscene_06#C02L00_cutscene_06",
    /// and ("Chapter1", "CP00L00%Begin") gives "Chapter1#ProjectCustomDialogues%CP00L00%Begin##".
    /// </summary>
    private static string Entries(string chapter, string items)
    {
        return string.Join(" ", items.Split(' ').Select(i => chapter + "#" + (i.Contains("cutscene") ? "#" + i + "#" + i
            : (i.EndsWith("%Begin") || i.EndsWith("%Done") ? "ProjectCustomDialogues%" : "") + i + "##")));
    }

    // The book's button (or Extras' Diary) opens the diary; the engine fires the end of the book's opening clip.
    private static PageTurn OpenDiary(string button = "DiaryButton")
    {
        Click(button);
        Host.SendMessage(GameObject.Find("Book"), "TestFunction", null);
        Host.Frames(15);
        return GameObject.Find("Journal").GetComponent<PageTurn>();
    }

    /// <summary>
    /// Null when the link's collider is disabled, so a page without a clickable cutscene reads as
    /// null.
    /// </summary>
    private static string Link(string name)
    {
        GameObject link = GameObject.Find(name);
        return link.collider.enabled ? link.GetComponent<StoreLink>().storedLink : null;
    }

    [Fact]
    public void CutscenePlaysWithSubtitlesVoiceAndMusicAndSkipGoesOnToTheNextLevel()
    {
        BootPlayer("C02L00_cutscene_06");
        SoundManager sound = GameObject.Find("Main Camera").GetComponent<SoundManager>();
        // The 60 s music clip is long enough to still be playing when it is checked after the
        // events below.
        sound.CutScene_06 = new AudioClip { length = 60f };
        sound.C02L00_cutscene_06_0 = new AudioClip { length = 3f };

        Play();
        Host.Seconds(7f); // the menu music has faded out; the clip (started by DelayCutscene) fires its events
        GameObject actor = GameObject.Find("AnimatedObject");
        Assert.True(actor.animation.isPlaying);
        Host.SendMessage(actor, "OnStartBackGroundMusic", null);
        Host.SendMessage(actor, "OnShowGUIText", null);
        Host.Frames(2);
        Assert.Contains("I’ve been looking for John all morning!", Host.Labels);
        AudioSource[] sources = GameObject.Find("Main Camera").GetComponents<AudioSource>();
        Assert.Contains(sources, s => s.clip == sound.CutScene_06 && s.isPlaying);
        Assert.Equal(2, sources.Count(s => s.isPlaying));
        // With the first show, that makes 1 + 5 = 6 shows for five lines.
        for (int line = 1; line < 6; line++) // one show more than its lines: the last stays
        {
            Host.SendMessage(actor, "OnHideGUIText", null);
            Host.SendMessage(actor, "OnShowGUIText", null);
        }
        // its render queue is put back when the scripts switch
        actor.renderer.material.renderQueue = 3000;
        Host.SendMessage(actor, "OnSwitchScripts", null);
        Host.Frames(2);
        Assert.Contains("about what might have happened to him!", Host.Labels);
        Assert.Equal(3100, actor.renderer.material.renderQueue);

        Assert.True(Host.ClickButton("SKIP"));
        // 300 frames are 10 s of game time at 1/30 s a frame.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "C02L01_cutscene_07", 300));
        Host.Frames(5);
        string saved = SavedProfiles();
        Assert.Contains("CurrentLocation=\"C02L01_cutscene_07\"", saved);
        // The whole saved story is exactly these two entries: the skipped cutscene and the one it
        // led to.
        Assert.Contains("Profile_Diary_Story=\"" + Entries("Chapter4", "C02L00_cutscene_06 C02L01_cutscene_07") + "\"", saved);
        AssertNoErrors();
    }

    [Fact]
    public void DiaryOpensAtTheLatestChapterTurnsPagesAndCloses()
    {
        BootPlayer("MiniGame_03", diary: Diary);

        PageTurn journal = OpenDiary();
        Assert.True(journal.isOpen);
        // Chapters count from 0, so Chapter2, the last one in the saved diary, is 1.
        Assert.Equal(1, journal.currentChapiter);
        Assert.Equal(3, journal.currentPage);
        string[] lines = journal.textToDisplayCap2[2].Split('\n');
        // Split gives 18 pieces and the 18th is text, so this page does not end in '\n'. The next
        // page does.
        Assert.Equal(new object[] { 18, "An old ship. How did I get here?", "An old photo of the crew." }, new object[] { lines.Length, lines[0], lines[17] });
        Assert.Equal("I've seen enough here.\nWhere did everyone go?\nThese two pictures are not the same.\n", journal.textToDisplayCap2[3]);

        Click("TurnPageLeft");
        Assert.Equal("C00L00_cutscene_00", Link("StartCutScene2"));
        // Turning back from chapter 1 lands on chapter 0, whose link is its second cutscene.
        Click("TurnPageLeft");
        Assert.Equal(0, journal.currentChapiter);
        Assert.Equal("CP00L00_cutscene_11", Link("StartCutScene2"));
        Assert.Equal("The storm cut the road. I need shelter for\nthe night.\nThis old cabin will have to do. First, a\nfire.\nNow for some firewood.\n", journal.textToDisplayCap1[2]);
        // The Cap2 tab jumps straight back to chapter index 1.
        Click("Cap2");
        Assert.Equal(1, journal.currentChapiter);
        Assert.Equal("C00L00_cutscene_00", Link("StartCutScene2"));

        Click("Open/Close");
        Assert.False(journal.isOpen);
        AssertNoErrors();
    }

    // Extras' Diary opens the same book in front of the main menu's camera.
    [Fact]
    public void TheDiaryOpensFromExtras()
    {
        BootPlayer("MiniGame_03", diary: Diary);
        Click("Button_MM_Extras");
        PageTurn journal = OpenDiary("Extras_Menu_Diary");
        Assert.True(journal.isOpen);
        Assert.Equal(1, journal.currentChapiter);
        Assert.Equal(new Vector3(0f, 0f, -30f), GameObject.Find("Book_Holder").transform.position);

        Click("Open/Close");
        Assert.False(journal.isOpen);
        AssertNoErrors();
    }

    // Inside a level the book is at the camera, with the GUI panel.
    [Fact]
    public void CutsceneReplayedFromTheDiaryReturnsToWhereThePlayerWas()
    {
        BootPlayer("C00L00A", diary: Diary);
        Play();
        Dialogue();
        OpenDiary();
        Click("TurnPageLeft");

        // The click lands on the screen point of the link's collider centre, as the main camera
        // shows it.
        Host.ClickObject(GameObject.Find("StartCutScene2"));
        Assert.Equal("C00L00_cutscene_00", Application.loadedLevelName);
        Host.Seconds(3f);
        GameObject actor = GameObject.Find("AnimatedObject");
        Host.SendMessage(actor, "OnShowGUIText", null);
        Host.Frames(2);
        Assert.Contains("My nightmares are really unsettling!", Host.Labels);
        Host.SendMessage(actor, "OnStop", null);
        // 600 frames are 20 s. The level must be loaded and the transition's clone gone.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "C00L00A" && GameObject.Find("Tranzitie Laterala(Clone)") == null, 600));

        // The replay's static flag must be cleared once the player is back.
        Assert.False(StartCutsceneFromDiary.startFromDiary);
        string saved = SavedProfiles();
        Assert.Contains("CurrentLocation=\"C00L00A\"", saved);
        // Replaying a cutscene from the diary saves the diary unchanged and adds no entry.
        Assert.Contains("Profile_Diary_Story=\"" + Diary + "\"", saved);
        AssertNoErrors();
    }
}
