/*
 * Drives the options panel and the in-game menu on a booted player. Slide turns a value into a
 * mouse drag, Saved reads back AplicationStoredValues.xml from the persistent data path, and
 * AssertInEffect checks each setting where it acts: the light, the contrast effect, the audio
 * sources and the cursor. The tests show that changes act while the panel is open, Apply saves
 * them, Cancel restores the saved values, the next start reads them back, and the full-screen and
 * shader-model-2 cases choose the screen and the panel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class OptionsTests
{
    // Drags a slider to the value it stands for (the panel puts the slider 0.1 right of the mouse).
    static void Slide(string slider, float value)
    {
        GameObject s = GameObject.Find(slider);
        // The slider track starts 0.47 left of the panel and spans 1.05 units. For example, with
        // the panel at x = 0 and a value of 0.2, the mouse goes to -0.47 + 0.21 - 0.1 = -0.36.
        float left = GameObject.Find("OptionsPanel(Clone)").transform.position.x - 0.47f;
        Host.DragObject(s, new Vector3(left + 1.05f * value - 0.1f, s.transform.position.y, s.transform.position.z), 4);
        Host.Frames(5);
    }

    static AplicationStoredValuesTemplate Saved()
    {
        // The file holds a list of templates, and only the first is read.
        return AplicationStoredValuesTemplateWriteObj.Load(Path.Combine(Application.persistentDataPath, "AplicationStoredValues.xml")).AplicationStoredValuesTemplates[0];
    }

    static void AssertInEffect(float gamma, float contrast, float music, float effects, string cursor)
    {
        SoundManager sound = GameObject.Find("Main Camera").GetComponent<SoundManager>();
        Assert.Equal(gamma, GameObject.Find("Directional light").light.intensity, 3);
        Assert.Equal(contrast, GameObject.Find("MainMenuCameraUtil").GetComponent<ContrastEnhance>().intensity, 3);
        Assert.Equal(music, sound.loopAudioSource.volume, 3);
        Assert.Equal(effects, sound.otherAudiosources[0].volume, 3);
        // The check only compares the end of the cursor image's path.
        Assert.EndsWith("/Cursor/" + cursor, HardwareCursor.Cursor.Active.ImageFile);
        AssertNoErrors();
    }

    [Fact]
    public void OptionsApplySavesAndSetsTheValuesCancelRestoresThemAndTheNextStartReadsThemBack()
    {
        BootPlayer("MiniGame_03");
        Click("Button_MM_Options");
        Click("Button_MM_Options"); // an open panel is not opened twice
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(OptionPannel)));
        Slide("Slider_Gama", 0.2f);
        Slide("Slider_Contrast", 0.8f);
        Slide("Slider_Volume", 0.3f);
        Slide("Slider_FX", 0.6f);
        Slide("Settings", 0f);
        Click("Check_Cursor");
        Click("Check_Aspect");
        Click("Apply");

        AplicationStoredValuesTemplate saved = Saved();
        // The values are rounded to 3 places because they come from slider positions.
        Assert.Equal(new[] { 0.2, 0.8, 0.3, 0.6, 0 }, new[] { saved.AppGammaCorrection, saved.AppContrastCorrection, saved.AppSoundVolume,
            saved.AppFXVolume, saved.AppQualitySettings }.Select(v => Math.Round(v, 3)));
        Assert.Equal("ENG false false", saved.AppLanguageSetting + " " + saved.AppCursor.ToString().ToLower() + " " + saved.AppWideScreen.ToString().ToLower());
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(1.7f, Camera.main.aspect);
        AssertInEffect(0.2f, 0.8f, 0.3f, 0.6f, "cursor.cur");

        Click("Button_MM_Options");
        Click("Check_Cursor");
        // A change takes effect while the panel is still open, before Apply.
        Slide("Slider_Gama", 0.9f);
        AssertInEffect(0.9f, 0.8f, 0.3f, 0.6f, "cursor_resised.cur");
        Click("Cancel");
        AssertInEffect(0.2f, 0.8f, 0.3f, 0.6f, "cursor.cur");
        // Cancel restores the saved values and leaves the file unchanged.
        Assert.Equal(0.2f, Saved().AppGammaCorrection, 3);

        Restart(); // the next start, on the saved settings
        AssertInEffect(0.2f, 0.8f, 0.3f, 0.6f, "cursor.cur");
        Assert.Equal(0f, OpenWorldGameManager.managerQualitySettings);
    }

    [Fact]
    public void TheFullScreenCheckSwitchesTheScreenAndTheStartKeepsTheMonitorsWideScreenChoice()
    {
        BootPlayer("MiniGame_03"); // on a 16:9 desktop, full screen
        // On a 16:9 monitor, the start saves the wide-screen choice as true.
        Assert.True(Saved().AppWideScreen);
        Assert.Equal("1920x1080 True 1.77", Screen.width + "x" + Screen.height + " " + Screen.fullScreen + " " + Camera.main.aspect);

        Click("Button_MM_Options");
        Click("Check_FullScreen");
        Click("Apply");
        // Turning full screen off switches to a 1024x768 window at aspect 1.3.
        Assert.Equal("1024x768 False 1.3", Screen.width + "x" + Screen.height + " " + Screen.fullScreen + " " + Camera.main.aspect);
        Assert.False(Saved().AppFullScreen);

        Click("Button_MM_Options");
        Click("Check_FullScreen");
        Click("Apply");
        Assert.Equal("1920x1080 True 1.77", Screen.width + "x" + Screen.height + " " + Screen.fullScreen + " " + Camera.main.aspect);
        AssertNoErrors();
    }

    [Fact]
    public void AShaderModel2CardGetsTheOptionsPanel20OneAtATime()
    {
        BootPlayer("MiniGame_03");
        // The 20 stands for the shader model 2 card of the test's name. The options button then
        // opens OptionsPanel20, and only once.
        Host.SetScreen(Screen.width, Screen.height, 20);
        Click("Button_MM_Options");
        Click("Button_MM_Options");
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(OptionPannel)));
        Assert.NotNull(GameObject.Find("OptionsPanel20(Clone)"));
        AssertNoErrors();
    }

    [Fact]
    public void InGameMenuStopsTimeResumesOpensTheOptionsAndReturnsToTheMainMenu()
    {
        Play("MiniGame_03"); // a minigame, its opening line read
        Dialogue();

        Click("MenuButton");
        // While the in-game menu is open, time is stopped.
        Assert.True(Time.timeScale < 0.001f);
        Click("Resume_Game_Menu");
        Assert.Null(GameObject.Find("IngameMainMenu(Clone)"));
        Assert.Equal(1f, Time.timeScale);

        Click("MenuButton");
        Click("Settings_Main_Menu");
        Assert.NotNull(GameObject.Find("OptionsPanel(Clone)"));
        // Settings opened from the in-game menu keep time stopped until Cancel.
        Assert.True(Time.timeScale < 0.001f);
        Click("Cancel");
        Assert.Equal(1f, Time.timeScale);

        Click("MenuButton");
        Click("ReturnTo_Main_Menu");
        // Thirty frames give the main menu time to load.
        Host.Frames(30);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        AssertNoErrors();
    }
}
