// The prefabs and scenes the main menu's jobs load (engine assets): the exit/options notice, the difficulty panel with
// its button textures, the two transitions (Frontala from the menu into the game, Laterala between levels) and the
// credits scene.
using UnityEngine;
using static BootScenes;

public static class MainMenuScenes
{
    public static void Register()
    {
        // The Yes button is built with its collider disabled, so it cannot take a click until
        // something turns the collider on. The background sits 0.05 behind the notice and both
        // buttons 0.1 in front of it, all offset from the menu's z of -1.
        Host.RegisterPrefab("Exit_Game_Notification_Menu", () =>
        {
            GameObject menu = Make("Exit_Game_Notification_Menu", null);
            menu.transform.position = new Vector3(0f, 0f, -1f);
            Box("Exit_Game_Notification", menu, 0f, 0f, 0f, 10f, 6f);
            Box("Exit_Game_Transparent_Background", menu, 0f, 0f, 0.05f, 60f, 40f);
            Text("Exit_Game_Notification_Text_Message", menu);
            Box("Exit_Game_Yes", menu, -2f, -2f, -0.1f, 2f, 1f).collider.enabled = false;
            Box("Exit_Game_No", menu, 2f, -2f, -0.1f, 2f, 1f);
            return menu;
        });
        Host.RegisterPrefab("DifficultyPanel", () =>
        {
            // The x of each button is -0.3 + 0.15 * i, so the five buttons sit at -0.3, -0.15, 0,
            // 0.15 and 0.3, and each starts with its "-inactive" texture.
            GameObject panel = Box("DifficultyPanel", null, 0f, 0f, -1f, 12f, 8f, typeof(DifficultyPanelController));
            string[] buttons = { "DifficultyEasy", "DifficultyMedium", "DifficultyHard", "DifficultyApply", "DifficultyCancel" };
            for (int i = 0; i < buttons.Length; i++)
            {
                GameObject b = Box(buttons[i], panel, -0.3f + 0.15f * i, 0f, -1f, 0.1f, 0.1f);
                b.renderer.material.mainTexture = new Texture2D(1, 1) { name = buttons[i] + "-inactive" };
                // b is declared inside the loop body, so each loader captures its own button and
                // names the loaded texture after that object's name at load time. The asset paths
                // keep the "DificultyPanel/" spelling as written.
                Host.RegisterAsset("DificultyPanel/" + buttons[i] + "-active", () => new Texture2D(1, 1) { name = b.name + "-active" });
                Host.RegisterAsset("DificultyPanel/" + buttons[i] + "-inactive", () => new Texture2D(1, 1) { name = b.name + "-inactive" });
            }
            return panel;
        });
        // the cover that TransitionAnimationHandler fades
        foreach (string name in new[] { "Tranzitie Frontala", "Tranzitie Laterala" })
            Host.RegisterPrefab(name, () =>
            {
                // Each iteration of the foreach has its own name variable, so each of the two
                // registered prefabs builds an object under its own name.
                GameObject transition = Make(name, null);
                Box("_background for bats", transition, 0f, 0f, -10f, 40f, 30f, typeof(TransitionAnimationHandler));
                return transition;
            });
        Host.RegisterScene("MenuCredits", () =>
        {
            // The "MainCamera" tag is what lets Camera.main find this object. The camera stands at
            // z -30 and the credits background at z 1, and a click on that background returns to
            // the main menu.
            GameObject camera = Make("MainMenuCameraUtil", null, typeof(Camera), typeof(DisplayCredits));
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 0f, -30f);
            Box("CreditsBackground", null, 0f, 0f, 1f, 60f, 40f);
        });
    }
}
