/*
 * Plays minigames 08, 18, 19 and 20 through the host, each test starting from MinigameScenes.Play,
 * which waits until clicks go through. DragTo drags an object and then lets 40 frames pass so
 * snaps and fly-backs finish. Carry clicks a tool and moves the mouse to each stop in turn, and
 * AssertAt compares positions within 0.01. Where the engine would fire an animation event,
 * AnimationEvent checks that the clip is playing and sends the message itself. Most tests end on
 * the done dialogue line, and every one ends with AssertNoErrors.
 */
using UnityEngine;
using Xunit;

public class Minigame2Tests
{
    private static GameObject Find(string name)
    {
        // The result is null when no active object has the name, and the book loops use this to
        // find the end of a stack.
        return GameObject.Find(name);
    }

    private static void DragTo(string name, Vector3 target)
    {
        Host.DragObject(Find(name), target, 5);
        // The 40 frames let the dropped object finish snapping or flying back before anything
        // reads its position.
        Host.Frames(40);
    }

    private static Vector3 At(string name, float dx)
    {
        // The dx shift aims to the right of a hitzone; the cooking run uses 1.2.
        return Find(name).transform.position + new Vector3(dx, 0f, 0f);
    }

    private static void AssertAt(Vector3 expected, string name)
    {
        // The failure message carries the actual position.
        Assert.True(Vector3.Distance(expected, Find(name).transform.position) < 0.01f, name + " at " + Find(name).transform.position);
    }

    // A tool is picked with a click, follows the mouse (the cursor hidden) and is used with a click when it is over
    // each stop in turn.
    private static void Carry(string tool, params Vector3[] stops)
    {
        Host.ClickObject(Find(tool));
        foreach (Vector3 stop in stops)
        {
            Vector3 at = Find(tool).transform.position;
            // The mouse moves by the screen-space offset between the tool and the stop, so the
            // tool lands on the stop even when it is not under the cursor. The stop is projected
            // at the tool's own z so both points share a depth. For example, with the tool at
            // screen (400, 300), the mouse at (410, 300) and the stop at (600, 300), the mouse
            // goes to (610, 300).
            Vector2 p = Input.mousePosition + Camera.main.WorldToScreenPoint(new Vector3(stop.x, stop.y, at.z)) - Camera.main.WorldToScreenPoint(at);
            Host.MoveMouse(p);
            // One frame lets the tool follow the mouse before the click uses it there.
            Host.Frame();
            Host.Click(p);
        }
        Host.Frames(40);
    }

    // The event the object's playing animation fires (animation events are the engine's).
    private static void AnimationEvent(string name, string method)
    {
        // The message is sent only while the clip plays, where the engine would be firing the
        // event.
        Assert.True(Find(name).animation.isPlaying, name);
        Host.SendMessage(Find(name), method, null);
    }

    [Fact]
    public void ShoesOnTheirPrintsEndInTheDoneDialogue()
    {
        MinigameScenes.Play("MiniGame_18");
        foreach (string shoe in new[] { "1_L", "1_R", "2_L", "2_R" })
            DragTo("Shoe_" + shoe, Find("Hitzone_" + shoe).transform.position);

        Assert.Equal("All tidy now.", Game.DialogueLine());
        Game.AssertNoErrors();
    }

    [Fact]
    public void MirrorPiecesSnappedInPlaceEndInTheDoneDialogue()
    {
        MinigameScenes.Play("MiniGame_20");
        for (int i = 1; i <= 4; i++)
            DragTo("Piece0" + i + "_Mesh", Find("Piece0" + i).GetComponent<MirrorPieceVariables>().finalPosition + new Vector3(0.2f, 0.1f, 0f));

        Assert.Equal("The mirror is whole again.", Game.DialogueLine());
        Game.AssertNoErrors();
    }

    // Each stack from the top onto shelves that still have room: A books 1.1 wide, B 1.5, C 0.9, shelves 4.8.
    [Fact]
    public void BooksAllShelvedEndInTheDoneDialogue()
    {
        MinigameScenes.Play("MiniGame_19");
        // One shelf number is used per book in drag order, stack A first, so the array needs one
        // entry per book.
        int[] shelves = { 1, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 8, 8, 8, 8, 8, 5 };
        int i = 0;
        foreach (string type in new[] { "A", "B", "C" })
            for (int k = 1; Find("Type_" + type + "_Book_" + k) != null; k++)
                DragTo("Type_" + type + "_Book_" + k, Find("HitZone_Book_" + shelves[i++]).transform.position);

        Assert.Equal("Every book is in its place.", Game.DialogueLine());
        // The wheel's animation is playing once every book is shelved.
        Assert.True(Find("Mech_Roata 03a").animation.isPlaying);
        Game.AssertNoErrors();
    }

    [Fact]
    public void TheMirrorSkippedEndsInTheDoneDialogueAndTheNextLevel()
    {
        MinigameScenes.Play("MiniGame_20");
        // The skip only becomes possible once LoadHint's isLoadedSkip is set. The bubble then
        // opens the confirm dialog, and SkipYes takes it.
        Assert.True(Host.RunUntil(() => Find("Main Camera").GetComponent<LoadHint>().isLoadedSkip, 900));
        Host.ClickObject(Find("zzzBubble"));
        Host.ClickObject(Find("SkipYes"));
        Assert.Equal("The mirror is whole again.", Game.DialogueLine());

        // the cutscene after it comes as soon as the line is accepted
        Assert.True(Host.RunUntil(() => Find("DialogueAccept").collider.enabled, 600));
        Host.ClickObject(Find("DialogueAccept"));
        // Accepting the line loads the next cutscene, and the saved profile records it as the
        // current location.
        Assert.True(Host.RunUntil(() => Application.loadedLevelName == "CP00L00_cutscene_12", 600));
        Assert.Contains("CurrentLocation=\"CP00L00_cutscene_12\"", Game.SavedProfiles());
        Game.AssertNoErrors();
    }

    [Fact]
    public void CookingTheRecipeEndsInTheDoneDialogue()
    {
        MinigameScenes.Play("MiniGame_08");
        Host.ClickObject(Find("RecipeHitzone"));
        Host.Frames(20);
        // A z of -9 puts the recipe container nearer the camera at -30 than the scene at 0.
        // Closing the big recipe moves it to 10, behind the scene.
        Assert.Equal(-9f, Find("Container").transform.position.z);
        Host.ClickObject(Find("Recipe_Big"));
        Host.Frames(20);
        Assert.Equal(10f, Find("Container").transform.position.z);

        Vector3 board = At("spot_level", 0f), pot = At("pot_hitzone", 0f);
        // Entry i - 1 is the tool used after ingredient i. For the third ingredient, EnableGrinder
        // is sent in place of a drag.
        string[] tools = { "1", "2", "3", "1", "1", "1" };
        for (int i = 1; i <= 6; i++)
        {
            if (i != 3)
                DragTo("minigame_obj_primary_" + i, board);
            else
                AnimationEvent("minigame_obj_secondary_2", "EnableGrinder");
            Carry("minigame_obj_tool_" + tools[i - 1], board);
        }
        // The event closes section A, and the pot steps start after it.
        AnimationEvent("minigame_obj_secondary_6", "OnEndSectionA");

        DragTo("minigame_obj_container_7_olive_oil", pot);
        AnimationEvent("minigame_obj_container_7_olive_oil", "OilAnimationCompleted");
        // Tool 7 takes from 1.2 right of the cabbage hitzone and drops into the pot. The water
        // step repeats this with the carrot hitzone.
        Carry("minigame_obj_tool_7", At("cab_hitzone", 1.2f), pot);
        DragTo("minigame_obj_container_8_water", pot);
        Find("minigame_obj_container_8_water").transform.position = new Vector3(5.884174f, 1f, -0.6f); // the pour clip ends on the shelf
        AnimationEvent("minigame_obj_container_8_water", "WaterAnimationOver");
        Carry("minigame_obj_tool_7", At("carr_hitzone", 1.2f), pot);
        // Tool 8 takes from the tomato hitzone twice, then from the meat hitzone twice, and
        // finally takes the sausage.
        foreach (string food in new[] { "tomat_hitzone", "tomat_hitzone", "meat_hitzone", "meat_hitzone" })
            Carry("minigame_obj_tool_8", At(food, 1.2f), pot);
        Carry("minigame_obj_tool_8", At("spot_level_sausage", 0f), pot);
        DragTo("minigame_obj_container_9_basil", pot);
        AnimationEvent("minigame_obj_container_9_basil", "OnPlayBasilDropSound");
        DragTo("minigame_obj_container_10_pepper", pot);
        // The pepper's event comes before the salt is dragged, which is the last step that ends
        // the game.
        AnimationEvent("minigame_obj_container_10_pepper", "OnSaltIsPickable");
        DragTo("minigame_obj_container_11_salt", pot);

        Assert.Equal("Dinner is ready.", Game.DialogueLine());
        Game.AssertNoErrors();
    }

    // A book dropped off the shelves or on a shelf without room for it flies back on top of its own stack; the
    // reset button puts every book back.
    [Fact]
    public void BooksGoBackWhenTheyMissOrHaveNoRoomAndResetPutsThemBack()
    {
        MinigameScenes.Play("MiniGame_19");
        Vector3 a1 = Find("Type_A_Book_1").transform.position, b1 = Find("Type_B_Book_1").transform.position;
        Vector3 b4 = Find("Type_B_Book_4").transform.position, shelf = Find("HitZone_Book_1").transform.position;
        // The point (0, 3.5, 0) is off the shelves, so the book flies back to where it stood.
        DragTo("Type_A_Book_1", new Vector3(0f, 3.5f, 0f));
        AssertAt(a1, "Type_A_Book_1");
        for (int k = 1; k <= 4; k++)
            DragTo("Type_B_Book_" + k, shelf);
        // Three B books take 3 × 1.5 = 4.5 of the 4.8 shelf. A fourth would need 6.0, so the shelf
        // keeps three slots and book 4 returns to its stack.
        Assert.Equal(3, Find("HitZone_Book_1").GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count);
        AssertAt(b4, "Type_B_Book_4");

        Host.ClickObject(Find("Reset_Button"));
        Host.Frames(20);
        Assert.Empty(Find("HitZone_Book_1").GetComponent<BooksHitZonesComponent>().BoxSlotsList);
        AssertAt(b1, "Type_B_Book_1");
        // Reset empties the shelf's slot list, puts book 1 back and then turns its own collider
        // off.
        Assert.False(Find("Reset_Button").collider.enabled);
        Game.AssertNoErrors();
    }

    // Section A takes the ingredients in order: one out of turn goes back; the tools too: the peeler does not cut
    // the first ingredient, the knife does.
    [Fact]
    public void CookingTakesTheIngredientsAndToolsInOrder()
    {
        MinigameScenes.Play("MiniGame_08");
        Vector3 board = At("spot_level", 0f), second = At("minigame_obj_primary_2", 0f);
        DragTo("minigame_obj_primary_2", board);
        // The second ingredient dropped before the first goes back to where it was taken from.
        AssertAt(second, "minigame_obj_primary_2");
        DragTo("minigame_obj_primary_1", board);
        AssertAt(new Vector3(4f, -2f, -1f), "minigame_obj_primary_1");
        Carry("minigame_obj_tool_2", board);
        Assert.NotNull(Find("minigame_obj_primary_1"));
        Carry("minigame_obj_tool_1", board);
        // The knife removes the first ingredient and starts the first secondary animation.
        Assert.Null(Find("minigame_obj_primary_1"));
        Assert.True(Find("minigame_obj_secondary_1").animation.isPlaying);
        Game.AssertNoErrors();
    }

    // A piece dropped on the mirror snaps into place within 0.3 of it and stays where dropped farther; dropped off
    // the table and the mirror it goes back where it was picked up.
    [Fact]
    public void MirrorPiecesSnapWithinAThirdAndGoBackOffTheTableAndMirror()
    {
        MinigameScenes.Play("MiniGame_20");
        Vector3 final = Find("Piece01").GetComponent<MirrorPieceVariables>().finalPosition;
        DragTo("Piece01_Mesh", final + new Vector3(0.35f, 0f, 0f));
        // The drop is 0.35 away, beyond the 0.3 snap distance, so the piece stays where it was
        // dropped.
        AssertAt(final + new Vector3(0.35f, 0f, 0f), "Piece01");
        DragTo("Piece01_Mesh", new Vector3(0f, 12f, 0f));
        // Dropped off the table, the piece returns to its last place, which is the earlier drop
        // point.
        AssertAt(final + new Vector3(0.35f, 0f, 0f), "Piece01");
        DragTo("Piece01_Mesh", final + new Vector3(0f, 0.25f, 0f));
        // At 0.25 away the piece snaps to the final position and is marked in position.
        AssertAt(final, "Piece01");
        Assert.True(Find("Piece01").GetComponent<MirrorPieceVariables>().isInPosition);
        Game.AssertNoErrors();
    }

    [Fact]
    public void AShoeOnAnotherPrintGoesBack()
    {
        MinigameScenes.Play("MiniGame_18");
        Vector3 shoe = Find("Shoe_1_L").transform.position, print = Find("Hitzone_1_R").transform.position;
        DragTo("Shoe_1_L", print);
        AssertAt(shoe, "Shoe_1_L");
        AssertAt(print, "Hitzone_1_R");
        // The shoe returns, the other print is unmoved, and the collider stays on so the shoe can
        // be dragged again.
        Assert.True(Find("Shoe_1_L").collider.enabled);
        Game.AssertNoErrors();
    }
}
