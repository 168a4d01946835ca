// The options panel and the in-game menu as the host holds them (prefabs are engine assets): their buttons, sliders
// and checks, with the button-state textures their scripts swap ("<name>-Off", "-On", "-Hover"); the empty scene the
// game passes through between levels.
using UnityEngine;

public static class OptionsScenes
{
    // name, x, y, width: the sliders' x is set by the panel's script.
    static readonly object[] options = { "Slider_Gama", 0f, 2f, 0.1f, "Slider_Contrast", 0f, 1.5f, 0.1f, "Slider_Volume", 0f, 1f, 0.1f,
        "Slider_FX", 0f, 0.5f, 0.1f, "Settings", 0f, 0f, 0.1f, "Check_Cursor", -0.6f, -0.5f, 0.3f, "Check_Aspect", 0f, -0.5f, 0.3f,
        "Check_FullScreen", 0.6f, -0.5f, 0.3f, "Apply", -0.5f, -1.2f, 0.4f, "Cancel", 0.5f, -1.2f, 0.4f };
    static readonly object[] menu = { "Resume_Game_Menu", 0f, 1f, 2f, "Settings_Main_Menu", 0f, 0f, 2f, "ReturnTo_Main_Menu", 0f, -1f, 2f };

    public static void Register()
    {
        // The 20 panel is built from the same textures and script as the standard one.
        Panel("OptionsPanel", "OptionsPanel", typeof(OptionPannel), options);
        Panel("OptionsPanel20", "OptionsPanel", typeof(OptionPannel), options);
        Panel("IngameMainMenu", "InGameMenuAssets", typeof(InGameMenuController), menu);
        Host.RegisterScene("EmptyGameScene", () => { });
    }

    static void Panel(string prefab, string folder, System.Type script, object[] buttons)
    {
        Host.RegisterPrefab(prefab, () =>
        {
            GameObject panel = BootScenes.Make(prefab, null, script);
            // Each button takes four array slots (name, x, y, width), so the array length must be
            // a multiple of 4. Buttons start on their "-Off" texture.
            for (int i = 0; i < buttons.Length; i += 4)
                BootScenes.Box((string)buttons[i], panel, (float)buttons[i + 1], (float)buttons[i + 2], 0f, (float)buttons[i + 3], 0.3f)
                    .renderer.material.mainTexture = Texture(buttons[i] + "-Off");
            return panel;
        });
        // Every button gets three textures, e.g. "OptionsPanel/Apply-Hover".
        for (int i = 0; i < buttons.Length; i += 4)
            foreach (string state in new[] { "-Off", "-On", "-Hover" })
            {
                // Declared inside the loop, so each registered lambda keeps its own name.
                string name = buttons[i] + state;
                Host.RegisterAsset(folder + "/" + name, () => Texture(name));
            }
    }

    static Texture2D Texture(string name)
    {
        // A 1x1 texture that carries only the asset's name.
        return new Texture2D(1, 1) { name = name };
    }
}
