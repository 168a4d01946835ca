// The minigame scenes and prefabs as the host holds them (engine assets): only the objects their scripts look up,
// seen by the Main Camera from z = -30 (about 46 x 34 units at z = 0).
using UnityEngine;
using Xunit;
using static BootScenes;

public static class MinigameScenes
{
    public static void Register()
    {
        Host.RegisterScene("MiniGame_02", BuildPuzzle);
        Host.RegisterScene("MiniGame_03", BuildSpotTheDifference);
        Host.RegisterScene("MiniGame_05", BuildEngineGauges);
        Host.RegisterScene("MiniGame_16", BuildChopTheWood);
        Host.RegisterScene("MiniGame_17", BuildStartTheFire);
        Host.RegisterScene("MiniGame_all", () => Make("LevelSelect", null, typeof(MiniGame_all)));
        foreach (string name in new[] { "FinalEffect", "MiniGame_TexPlaceHolder", "Circle_MiniGame", "X", "DaylightWater" })
            Host.RegisterPrefab(name, () => Text(name, null));
        Host.RegisterPrefab("ConfirmDialog", () =>
        {
            GameObject dialog = Make("ConfirmDialog", null, typeof(MeshRenderer), typeof(FadeInOutPopup));
            // At z = -27 the dialog is 3 from the camera, in front of every other object at z = 0.
            dialog.transform.position = new Vector3(0f, 0f, -27f);
            Text("SkipText", dialog);
            Box("SkipYes", dialog, -0.5f, -0.5f, 0f, 0.4f, 0.3f);
            Box("SkipNo", dialog, 0.5f, -0.5f, 0f, 0.4f, 0.3f);
            return dialog;
        });
    }

    // Pieces 3 x 3 in their places on the left; the places they are scattered to on the right.
    private static void BuildPuzzle()
    {
        Make("Director", null, typeof(PuzzleManager));
        for (int i = 0; i < 4; i++)
        {
            // The 3-unit pieces touch in a 2 x 2 grid: x -10.5 and -7.5, y 1.5 and -1.5.
            Box("minigame_obj_" + (i + 1), null, -10.5f + 3f * (i % 2), 1.5f - 3f * (i / 2), 0f, 3f, 3f);
            // The places are 6 apart: x 4 and 10, y 6 and 0.
            Make("place" + (i + 1), null).transform.position = new Vector3(4f + 6f * (i % 2), 6f - 6f * (i / 2), 0f);
        }
    }

    // Two pictures; three differences, each on both sides.
    private static void BuildSpotTheDifference()
    {
        Make("Director", null, typeof(SpotDifferenceManager));
        Box("Picture_left", null, -9f, 0f, 0f, 16f, 16f);
        Box("Picture_right", null, 9f, 0f, 0f, 16f, 16f);
        for (int i = 1; i <= 3; i++)
        {
            Box("minigame_obj_left_" + i, null, -13f + 4f * i, 5f - 4f * i, 0f, 1f, 1f);
            // Each right spot is 18 to the right of its left one, the same as the pictures at x -9
            // and 9. For example, spot 1 is at x -9 and 9.
            Box("minigame_obj_right_" + i, null, 5f + 4f * i, 5f - 4f * i, 0f, 1f, 1f);
        }
    }

    // The crank, the engine's sprite sheet, eight needles (left ones rest at 63 degrees, right ones at -63) and their buttons.
    private static void BuildEngineGauges()
    {
        Make("Director", null, typeof(SliderManager));
        Make("engine", null, typeof(MeshRenderer));
        Host.AddClip(Box("manivela_1", null, -18f, 0f, 0f, 3f, 3f, typeof(Animation)), "Take 001", 1f, WrapMode.Once);
        string[] sides = { "left", "right", "left", "left", "left", "right", "left", "right" };
        for (int i = 1; i <= 8; i++)
        {
            // Each button sits under its needle: x = -14, -10, and so on up to 14.
            Box("button_" + i, null, -18f + 4f * i, -8f, 0f, 2f, 2f);
            GameObject needle = Make("Indicator_" + sides[i - 1] + "_" + i, null);
            needle.transform.position = new Vector3(-18f + 4f * i, 4f, 0f);
            needle.transform.eulerAngles = new Vector3(0f, 0f, sides[i - 1] == "left" ? 63f : -63f);
        }
    }

    private static void BuildChopTheWood()
    {
        Make("ScriptsHolder", null, typeof(FireMiniameManager), typeof(WoodMinigameAnimationController));
        Make("SS_Magar", null, typeof(MeshRenderer), typeof(PictureAnimationScript));
        Make("SS_Capra", null, typeof(MeshRenderer), typeof(PictureAnimationScript)).GetComponent<PictureAnimationScript>().uvAnimationTileX = 4;
    }

    // Four match sliders rising from y = 0.7, their buttons below, the belt and the fire they are carried to.
    private static void BuildStartTheFire()
    {
        Make("ScriptsHolder", null, typeof(StartTheFire));
        GameObject sliders = Make("Sliders", null);
        for (int i = 1; i <= 4; i++)
        {
            GameObject slider = Make("Slider" + i, sliders);
            // The sliders are at x -10, -6, -2 and 2, with their buttons below them at y -6.
            slider.transform.position = new Vector3(-14f + 4f * i, 0.7f, 0f);
            Make("Match" + i, slider, typeof(MeshRenderer));
            // Emission is off, so the flames start unlit.
            Make("Match_flame" + i, slider, typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
            Box("Button" + i, null, -14f + 4f * i, -6f, 0f, 2f, 1.5f);
        }
        Make("PozitieBanda", null).transform.position = new Vector3(6f, 5f, 0f);
        Make("PozitieFoc", null).transform.position = new Vector3(12f, 5f, 0f);
        Make("Animation_SS_FireBlower", null, typeof(MeshRenderer), typeof(PictureAnimationScript));
        Make("Soba_flame_small", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
        Make("Soba_flame_big", null, typeof(ParticleSystem)).GetComponent<ParticleSystem>().enableEmission = false;
    }

    // A returning player saved at the minigame plays on there; its "Begin" line accepted, clicks go through.
    public static void Play(string level)
    {
        Game.Play(level);
        Game.Dialogue();
        // This waits up to 300 frames for the blocker to go; until then clicks do not reach the
        // game.
        Assert.True(Host.RunUntil(() => GameObject.Find("ClickBlocker") == null, 300), "clicks still blocked");
    }
}
