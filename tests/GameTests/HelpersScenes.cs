// The prefabs the helpers around play load (engine assets): the arrow that points at a hinted object off screen and
// the tutorial panel of the first level (title, text, picture; its button nearer, in front of the AllAssetsBlocker
// that the panel switches on).
using UnityEngine;
using static BootScenes;

public static class HelpersScenes
{
    public static void Register()
    {
        Host.RegisterPrefab("torlenor/ArrowForObjectHint", () => Box("ArrowForObjectHint", null, 0f, 0f, 0f, 0.6f, 0.3f));
        Host.RegisterPrefab("HelpPanel", () =>
        {
            // The tutorial test reads TitleText by name, so the children keep these names.
            GameObject panel = Make("HelpPanel", null, typeof(HelpWindowController));
            Text("TitleText", panel);
            Text("ContentText", panel);
            Make("HelpBg", panel, typeof(MeshRenderer));
            // At z -20 the button sits nearer the camera at -30 than the panel.
            Box("ApplyButton", panel, 0f, -1f, -20f, 0.5f, 0.3f);
            return panel;
        });
    }
}
