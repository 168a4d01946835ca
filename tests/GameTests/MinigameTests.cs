/*
 * Plays minigame scenes through the host's simulated clicks, drags and frames and checks how each
 * game ends or steps back: the picture puzzle, spot the difference, the engine gauges, the fire
 * matches, the wood-chopping skip and the level select. Most tests load a scene with
 * MinigameScenes.Play and then find objects by their scene names, so the helpers PlacePiece,
 * Upright, Counter, StopNeedle and PressFireButton only work once that scene is loaded. Where a
 * game times itself by the wall clock, the tests sleep the thread between frames. Every test ends
 * with Game.AssertNoErrors.
 */
using System;
using Object = UnityEngine.Object;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class MinigameTests
{
    // Drags the puzzle piece to its place and turns it there with clicks until it is upright.
    private static void PlacePiece(int i)
    {
        GameObject piece = GameObject.Find("minigame_obj_" + i);
        // The places form a 2 by 2 grid 3 units apart: piece 1 goes to (-10.5, 1.5), piece 2 to
        // (-7.5, 1.5), piece 3 to (-10.5, -1.5) and piece 4 to (-7.5, -1.5).
        Host.DragObject(piece, new Vector3(-10.5f + 3f * ((i - 1) % 2), 1.5f - 3f * ((i - 1) / 2), 0f), 5);
        // Each click turns the piece by 90 degrees, so at most four clicks cover any starting
        // angle. Upright is checked before each click, so a piece that is already upright is not
        // turned.
        for (int turn = 0; turn < 4 && !Upright(piece); turn++)
        {
            Host.ClickObject(piece);
            // The twelve frames let the turn finish before the angle is read again.
            Host.Frames(12);
        }
    }

    [Fact]
    public void PuzzleIsSolvedByDraggingAndTurningThePiecesIntoPlace()
    {
        MinigameScenes.Play("MiniGame_02");
        for (int i = 1; i <= 4; i++)
            PlacePiece(i);

        Assert.True(Host.RunUntil(() => Game.DialogueLine() == "That's the ship I'm on!", 300));
        Assert.NotNull(GameObject.Find("FinalEffect(Clone)"));
        Game.AssertNoErrors();
    }

    private static bool Upright(GameObject piece)
    {
        // Adding 1 before wrapping into [0, 360) accepts angles within 1 degree either side of 0.
        // For example, 359.5 becomes 0.5 and counts as upright, while 1.5 becomes 2.5 and does
        // not.
        return Mathf.Repeat(piece.transform.eulerAngles.z + 1f, 360f) < 2f;
    }

    [Fact]
    public void PuzzlePieceSnapsOnlyUprightAndNearItsPlaceThenStaysLocked()
    {
        MinigameScenes.Play("MiniGame_02");
        GameObject piece = GameObject.Find("minigame_obj_1");
        // The drop point is 0.2 from the piece's place. Because the piece is not yet upright, it
        // stays where it was dropped.
        Host.DragObject(piece, new Vector3(-10.3f, 1.5f, 0f), 5);
        Assert.Equal(-10.3f, piece.transform.position.x, 2);
        while (!Upright(piece))
        {
            float before = piece.transform.eulerAngles.z;
            Host.ClickObject(piece);
            Host.Frames(12);
            // This is the signed turn of one click. For example, going from 270 to 0 gives 0 - 270
            // + 1 = -269, which wraps to 91, and subtracting 1 leaves 90.
            Assert.Equal(90f, Mathf.Repeat(piece.transform.eulerAngles.z - before + 1f, 360f) - 1f, 1);
        }
        // The piece snaps to its exact place only once it is upright and within 0.2 of it.
        Assert.Equal(new Vector3(-10.5f, 1.5f, 0f), piece.transform.position);
        // Once it has snapped, the piece is locked: neither a drag nor a click moves it or turns
        // it.
        Host.DragObject(piece, Vector3.zero, 5);
        Host.ClickObject(piece);
        Host.Frames(12);
        Assert.Equal(new Vector3(-10.5f, 1.5f, 0f), piece.transform.position);
        Assert.True(Upright(piece));

        GameObject other = GameObject.Find("minigame_obj_2");
        while (!Upright(other))
        {
            Host.ClickObject(other);
            Host.Frames(12);
        }
        // This drop is 0.5 from piece 2's place at -7.5, too far to snap, so the puzzle must not
        // count as finished.
        Host.DragObject(other, new Vector3(-7f, 1.5f, 0f), 5);
        Assert.Equal(-7f, other.transform.position.x, 2);
        Assert.False(GameObject.Find("Director").GetComponent<PuzzleManager>().isFinished);
        Game.AssertNoErrors();
    }

    private static string Counter()
    {
        // The counter reads as differences left over the total, for example "3/3".
        return GameObject.Find("TextPlaceHolder").GetComponent<TextMesh>().text;
    }

    [Fact]
    public void SpotTheDifferenceEndsWhenEveryDifferenceIsFoundOnEitherSide()
    {
        MinigameScenes.Play("MiniGame_03");
        // The two frames give the scene time to write its counter before it is read.
        Host.Frames(2);
        Assert.Equal("3/3", Counter());
        Host.ClickObject(GameObject.Find("minigame_obj_left_1"));
        Assert.Equal("2/3", Counter());
        // A difference found on one picture is circled on both, which gives two circles.
        Assert.Equal(2, Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == "Circle_MiniGame(Clone)"));
        Host.ClickObject(GameObject.Find("Picture_right"));
        Assert.NotNull(GameObject.Find("X(Clone)"));
        Host.ClickObject(GameObject.Find("minigame_obj_right_2"));
        // The same difference clicked on the other side counts only once: after both clicks the
        // count has dropped by one.
        Host.ClickObject(GameObject.Find("minigame_obj_left_2"));
        Assert.Equal("1/3", Counter());
        Host.ClickObject(GameObject.Find("minigame_obj_right_3"));

        Assert.True(Host.RunUntil(() => Game.DialogueLine() == "Found every difference.", 300));
        Game.AssertNoErrors();
    }

    [Fact]
    public void FiveWrongClicksWithinThreeSecondsBringTheWaterCurtainThatBlocksClicks()
    {
        MinigameScenes.Play("MiniGame_03");
        GameObject picture = GameObject.Find("Picture_left");
        for (int i = 0; i < 4; i++)
            Host.ClickObject(picture);
        // Sleeping 3.1 s pushes the first four wrong clicks out of the 3 s window. The fifth click
        // then starts a new count, so no curtain appears.
        Thread.Sleep(3100); // the game times the wrong clicks by the wall clock
        Host.ClickObject(picture);
        Assert.Null(GameObject.Find("DaylightWater(Clone)"));
        for (int i = 0; i < 4; i++)
            Host.ClickObject(picture);
        Assert.NotNull(GameObject.Find("DaylightWater(Clone)"));
        // Every wrong click leaves an X: 4 + 1 + 4 = 9.
        Assert.Equal(9, Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == "X(Clone)"));

        Host.ClickObject(GameObject.Find("minigame_obj_left_1"));
        // While the curtain is up, a click on a real difference is blocked and the count stays at
        // 3/3.
        Assert.Equal("3/3", Counter());
        // After 5.5 s the curtain has gone and clicks count again.
        Host.Seconds(5.5f);
        Assert.Null(GameObject.Find("DaylightWater(Clone)"));
        Host.ClickObject(GameObject.Find("minigame_obj_left_1"));
        Assert.Equal("2/3", Counter());
        Game.AssertNoErrors();
    }

    // Cranks the engine and presses needle i's button once its angle (the needles run on the wall clock) is one
    // the condition takes; returns that angle.
    private static float StopNeedle(int i, Func<float, bool> when)
    {
        Host.ClickObject(GameObject.Find("manivela_1"));
        // The needle is found by the name of gauge i - 1 in the SliderManager's list.
        Transform needle = GameObject.Find(GameObject.Find("Director").GetComponent<SliderManager>().mySlider[i - 1].name).transform;
        // The loop polls at most 5000 times, sleeping 1 ms before each frame. If the condition is
        // never met, the button is still pressed at whatever angle the needle has reached.
        for (int wait = 0; wait < 5000 && !when(needle.eulerAngles.z); wait++)
        {
            Thread.Sleep(1);
            Host.Frame();
        }
        float angle = needle.eulerAngles.z;
        Host.ClickObject(GameObject.Find("button_" + i));
        return angle;
    }

    [Fact]
    public void EngineRunsWhenEveryNeedleIsStoppedInItsZone()
    {
        MinigameScenes.Play("MiniGame_05");
        SliderManager gauges = GameObject.Find("Director").GetComponent<SliderManager>();
        for (int i = 1; i <= 8; i++)
            StopNeedle(i, z => gauges.mySlider[i - 1].isCorrect(z));

        Assert.True(Host.RunUntil(() => Game.DialogueLine() == "The engine is running!", 300));
        Game.AssertNoErrors();
    }

    [Fact]
    public void GaugeButtonsWorkWhileTheEngineRunsAndAMissStepsBack()
    {
        MinigameScenes.Play("MiniGame_05");
        SliderManager gauges = GameObject.Find("Director").GetComponent<SliderManager>();
        Transform first = GameObject.Find("Indicator_left_1").transform, second = GameObject.Find("Indicator_right_2").transform;
        Material engine = GameObject.Find("engine").renderer.material;
        Vector2 still = engine.mainTextureOffset;
        Host.ClickObject(GameObject.Find("button_1"));
        // Before the crank is turned, a gauge button does nothing: the index stays at 0 and the
        // engine's texture offset stays still.
        Assert.Equal(0, gauges.currentSliderIndex);
        Assert.Equal(still, engine.mainTextureOffset);
        Host.ClickObject(GameObject.Find("manivela_1"));
        // Sampling 40 frames of the running engine must produce 10 distinct offsets, one of which
        // is (0.8, 0).
        Vector2[] sheet = Enumerable.Range(0, 40).Select(_ => { Host.Frame(); return engine.mainTextureOffset; }).Distinct().ToArray();
        Assert.Equal(10, sheet.Length);
        Assert.Contains(new Vector2(0.8f, 0f), sheet);

        // A stop between 5 and 40 degrees misses: the index stays at 0 and the needle returns to
        // 63.
        StopNeedle(1, z => z > 5f && z < 40f);
        Assert.Equal(0, gauges.currentSliderIndex);
        Assert.Equal(63f, first.eulerAngles.z, 2);
        // A stop between 320 and 355 degrees hits: the index moves to 1 and the needle stays where
        // it was stopped.
        float stopped = StopNeedle(1, z => z > 320f && z < 355f);
        Assert.Equal(1, gauges.currentSliderIndex);
        Host.Frames(10);
        Assert.Equal(stopped, first.eulerAngles.z, 2);

        // A miss on needle 2 steps back a whole gauge: the index returns to 0, needle 1 goes back
        // to 63 and needle 2 goes back to 297.
        StopNeedle(2, z => z > 300f && z < 355f);
        Assert.Equal(0, gauges.currentSliderIndex);
        Assert.Equal(63f, first.eulerAngles.z, 2);
        Assert.Equal(297f, second.eulerAngles.z, 2);
        Game.AssertNoErrors();
    }

    // Waits for the fire slider's match to rise between the heights given, then presses its button.
    private static void PressFireButton(int i, float low, float high)
    {
        Transform slider = GameObject.Find("Slider" + i).transform;
        // The slider's height is polled, up to the limit of 300, until it lies strictly between
        // low and high.
        Assert.True(Host.RunUntil(() => slider.position.y > low && slider.position.y < high, 300));
        Host.ClickObject(GameObject.Find("Button" + i));
    }

    [Fact]
    public void FireStartsWhenTheFourMatchesAreStoppedInTheirWindows()
    {
        MinigameScenes.Play("MiniGame_17");
        for (int i = 1; i <= 4; i++)
        {
            // A stop between 1.3 and 1.75 lies inside the match's window, so its flame lights.
            PressFireButton(i, 1.3f, 1.75f);
            Assert.True(GameObject.Find("Match_flame" + i).GetComponent<ParticleSystem>().enableEmission);
            if (i < 4)
                Assert.True(Host.RunUntil(() => GameObject.Find("Slider" + (i + 1)).GetComponent<MoveSliders>() != null, 600));
        }

        Assert.True(Host.RunUntil(() => Game.DialogueLine() == "Warm at last.", 600));
        Assert.True(GameObject.Find("Soba_flame_big").GetComponent<ParticleSystem>().enableEmission);
        Game.AssertNoErrors();
    }

    [Fact]
    public void AMatchStoppedOutsideItsWindowStepsBack()
    {
        MinigameScenes.Play("MiniGame_17");
        // A stop between 1.9 and 3 misses: Slider1 keeps moving and its flame stays out.
        PressFireButton(1, 1.9f, 3f);
        Assert.NotNull(GameObject.Find("Slider1").GetComponent<MoveSliders>());
        Assert.False(GameObject.Find("Match_flame1").GetComponent<ParticleSystem>().enableEmission);
        PressFireButton(1, 0.95f, 1.2f);
        Assert.True(Host.RunUntil(() => GameObject.Find("Slider2").GetComponent<MoveSliders>() != null, 600));
        // A miss on match 2 steps back: Slider1 moves again from about 0.7, Slider2 stops and the
        // first flame goes out.
        PressFireButton(2, 1.9f, 3f);

        Assert.NotNull(GameObject.Find("Slider1").GetComponent<MoveSliders>());
        Assert.Null(GameObject.Find("Slider2").GetComponent<MoveSliders>());
        Assert.Equal(0.7f, GameObject.Find("Slider1").transform.position.y, 1);
        Assert.False(GameObject.Find("Match_flame1").GetComponent<ParticleSystem>().enableEmission);
        Game.AssertNoErrors();
    }

    [Fact]
    public void ChopTheWoodIsSkippedIntoTheNextLevel()
    {
        MinigameScenes.Play("MiniGame_16");
        Material goat = GameObject.Find("SS_Capra").renderer.material;
        // The goat's sprite sheet must start moving before the skip is awaited.
        Assert.True(Host.RunUntil(() => goat.mainTextureOffset.x > 0f, 300));
        Assert.True(Host.RunUntil(() => GameObject.Find("Main Camera").GetComponent<LoadHint>().isLoadedSkip, 900));
        Host.ClickObject(GameObject.Find("zzzBubble"));
        Host.ClickObject(GameObject.Find("SkipYes"));
        // The skip shows the closing line at once, with no frames waited.
        Assert.Equal("That should be enough wood.", Game.DialogueLine());

        Game.Dialogue();
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "MiniGame_17", 600));
        // After the line is read, the game moves on to MiniGame_17 and Ann's saved profile records
        // it as her current location.
        Assert.Contains("UserName=\"Ann\" LastLoaded=\"true\" CurrentLocation=\"MiniGame_17\"",
            Game.SavedProfiles());
        Game.AssertNoErrors();
    }

    [Fact]
    public void LevelSelectButtonsLoadTheScenesTheyName()
    {
        Game.Fresh(); // no boot: the level select is a scene of its own, loaded directly
        Host.LoadScene("MiniGame_all");
        // One frame lets the level select lay out its GUI buttons before one is clicked by its
        // label, leading space included.
        Host.Frame();
        Assert.True(Host.ClickButton(" Difference - 6"));
        Assert.Equal("MiniGame_06", Application.loadedLevelName);
        Game.AssertNoErrors();
    }
}
