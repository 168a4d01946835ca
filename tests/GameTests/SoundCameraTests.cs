/*
 * Checks SoundManager's music, sound effects, fades, mute and resume, and then the level camera's
 * zoom, pan, minimap and screen fitting and a few level objects' behaviours. The sound tests boot
 * to the menu with SceneBehaviourScenes.Boot at given music and effects volumes and wait 6 s for
 * the menu sounds to start. The camera and object tests enter CP00L01A with EnterLevel. The room
 * spans x = -9.6 to 9.6, and the view's half width at z = -30 is 7.21 in 4:3.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class SoundCameraTests
{
    /// <summary>
    /// The SoundManager is looked up anew on each use.
    /// </summary>
    private static SoundManager Sound { get { return GameObject.Find("Main Camera").GetComponent<SoundManager>(); } }

    [Fact]
    public void MenuMusicAndSoundsFollowTheVolumesAndStopForTheCredits()
    {
        SceneBehaviourScenes.Boot(0.4f, 0.6f, location: "C00L00");
        Host.Seconds(6);
        AudioSource music = Sound.loopAudioSource, rain = Sound.otherAudiosources[0];
        Assert.True(music.isPlaying && music.loop);
        // The music source plays at the music volume and the rain at the effects volume.
        Assert.Equal(("MM_BG_Music", 0.4f), (music.clip.name, music.volume));
        Assert.Equal(("MM_Rain", 0.6f, true), (rain.clip.name, rain.volume, rain.isPlaying));
        Assert.Equal((0.6f, true), (Sound.fxAudioSource.volume, Sound.fxAudioSource.isPlaying)); // the thunder

        Host.ClickObject(GameObject.Find("Button_CreditsMenu"));
        Assert.Equal("MenuCredits", Application.loadedLevelName);
        // Opening the credits stops the rain and swaps in CreditsMusic at the same music volume.
        Assert.False(rain.isPlaying);
        Host.Seconds(1);
        Assert.Equal(("CreditsMusic", 0.4f, true), (music.clip.name, music.volume, music.isPlaying));

        // Any click on the credits goes back to the main menu.
        Host.Click(new Vector2(500f, 400f));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Host.Seconds(1);
        Assert.Equal(("MM_BG_Music", 0.4f), (music.clip.name, music.volume));

        // Play: the menu's sounds fade out, the level's music and its ambient sound, started while they fade, play on
        Game.Play();
        Host.Seconds(3);
        // The level's ambient sound is the last entry in otherAudiosources.
        AudioSource ambient = Sound.otherAudiosources[Sound.otherAudiosources.Count - 1];
        Assert.Equal(("BG_Music_Level_1", 0.4f), (music.clip.name, music.volume));
        Assert.Equal(("C00L00_amb", 0.6f, true), (ambient.clip.name, ambient.volume, ambient.isPlaying));
        Game.AssertNoErrors();
    }

    [Fact]
    public void NewMusicFadesTheOldOutAndAFadedStopStopsEverything()
    {
        SceneBehaviourScenes.Boot(0.4f, 0.6f);
        Host.Seconds(6);
        AudioSource music = Sound.loopAudioSource, rain = Sound.otherAudiosources[0];
        Sound.AddLoopSound("Minigame_BG_Music_01", true, 1f, true);
        Host.Seconds(1);
        Assert.Equal("MM_BG_Music", music.clip.name);
        Assert.InRange(music.volume, 0.2f, 0.3f); // 0.005 a frame
        Host.Seconds(2);
        Assert.Equal(("Minigame_BG_Music_01", 0.4f, true), (music.clip.name, music.volume, music.isPlaying));

        Sound.StopSoundsWithFade();
        Host.Seconds(4);
        // After the faded stop every source has stopped, and the rain's clip has been cleared.
        Assert.False(music.isPlaying || rain.isPlaying);
        Assert.Null(rain.clip);
        Game.AssertNoErrors();
    }

    [Fact]
    public void MusicAskedWithoutALoopOrAFadePlaysAsAsked()
    {
        SceneBehaviourScenes.Boot(0.4f, 0.6f);
        Host.Seconds(6);
        AudioSource music = Sound.loopAudioSource;
        Sound.AddLoopSound("CutScene_06", true, 1f, false); // as a cutscene asks, over the menu music
        Host.Seconds(3);
        // The cutscene music replaces the menu music and does not loop.
        Assert.Equal(("CutScene_06", false), (music.clip.name, music.loop));

        Sound.AddLoopSound("CreditsMusic", false);
        Host.Seconds(1);
        // CreditsMusic, asked for with false, ends up playing at the music volume of 0.4.
        Assert.Equal(("CreditsMusic", 0.4f, true), (music.clip.name, music.volume, music.isPlaying));
        Game.AssertNoErrors();
    }

    [Fact]
    public void MusicAskedWhileAFadedStopRunsPlaysOnceTheOldHasFaded()
    {
        SceneBehaviourScenes.Boot(1f, 0.6f); // the effects fade out before the music
        Host.Seconds(6);
        Sound.StopSoundsWithFade();
        Host.Seconds(1);
        // This music is asked for while the faded stop is still running. Within 10 s it must end
        // up playing CreditsMusic.
        Sound.AddLoopSound("CreditsMusic", true, 1f, true);
        Host.Seconds(10);
        Assert.True(Sound.loopAudioSource.isPlaying && Sound.loopAudioSource.clip == Sound.CreditsMusic);
        Game.AssertNoErrors();
    }

    [Fact]
    public void ResumingAfterAMuteReplaysOnlyTheSoundsItPaused()
    {
        SceneBehaviourScenes.Boot(0.4f, 0.6f);
        Host.Seconds(6);
        Sound.AddFxOnGo(GameObject.Find("Main Camera"), "bats"); // a sound on an object, over in 3 s
        Host.Seconds(4);
        AudioSource rain = Sound.otherAudiosources[0], bats = Sound.otherAudiosources[Sound.otherAudiosources.Count - 1];
        Sound.MuteAllSounds();
        Host.Frame();
        Assert.False(rain.isPlaying);
        Sound.ResumeAllSounds();
        Host.Frame();
        // Resume replays the rain that the mute paused, but not the bats sound, which had ended
        // before the mute.
        Assert.Equal(("bats", true, false), (bats.clip.name, rain.isPlaying, bats.isPlaying));
        Game.AssertNoErrors();
    }

    [Fact]
    public void TheCameraZoomsAndPansInsideTheRoom()
    {
        GameObject camera = SceneBehaviourScenes.EnterLevel();
        // The level is entered windowed at 4:3, with the camera's far plane at 30.
        Assert.Equal((1.3f, 30f), (camera.camera.aspect, camera.camera.far)); // windowed 4:3
        for (int i = 0; i < 4; i++)
            Host.Scroll(1f);
        Assert.Equal(-24f, camera.transform.position.z);

        Host.KeyDown(KeyCode.RightArrow);
        Host.Seconds(2);
        Host.KeyUp(KeyCode.RightArrow);
        Host.Frame();
        float x = camera.transform.position.x; // the view's half width at z = -24 is 7.21 * 0.8 and the room's 9.6
        // At z = -24 the view's half width is 7.21 * 0.8 = 5.768, so panning right stops at 9.6 -
        // 5.768 = 3.832 or earlier.
        Assert.InRange(x, 3.6f, 9.6f - 7.21f * 0.8f);
        // The 4:3 minimap marker follows the camera's x scaled by 0.07 / 2.9.
        Assert.Equal(x * 0.07f / 2.9f, GameObject.Find("MinimapScreen4x3").transform.localPosition.x, 4);

        for (int i = 0; i < 4; i++)
            Host.PressKey("-");
        Assert.Equal(-30f, camera.transform.position.z);
        // Once zoomed out, x is held to at most 9.6 - 7.21 = 2.39.
        Assert.InRange(camera.transform.position.x, 0f, 9.6f - 7.21f);

        Vector2 grab = new Vector2(500f, 400f);
        Host.MoveMouse(grab);
        Host.MouseButton(0, true);
        Host.Frames(4);
        // After the button has been held for four frames, a drag 400 pixels to the right pans the
        // camera left, no further than -2.39.
        Host.Drag(grab, grab + new Vector2(400f, 0f), 10);
        Assert.InRange(camera.transform.position.x, 7.21f - 9.6f, -1f);
        Game.AssertNoErrors();
    }

    [Fact]
    public void AFullScreenOnAWideMonitorShowsTheRoomsWholeWidth()
    {
        GameObject camera = SceneBehaviourScenes.EnterLevel(true);
        Assert.Equal(1.77f, camera.camera.aspect);
        Host.PressKey(KeyCode.RightArrow);
        // At z = -30 the wide view spans the whole room, so the arrow key leaves x at 0.
        Assert.Equal(0f, camera.transform.position.x);
        Host.Scroll(1f);
        Host.Scroll(1f);
        Host.KeyDown(KeyCode.RightArrow);
        Host.Seconds(1);
        float x = camera.transform.position.x;
        // The upper bound is 9.6 - 9.6 * 26 / 30 = 1.28.
        Assert.InRange(x, 1f, 9.6f - 9.6f * 26f / 30f);
        GameObject view = GameObject.Find("MinimapScreen16x9");
        Assert.True(view.renderer.enabled && !GameObject.Find("MinimapScreen4x3").renderer.enabled);
        // In full-screen 16:9 only the 16:9 minimap is shown, and its marker follows x scaled by
        // 0.055 / 2.2.
        Assert.Equal(x * 0.055f / 2.2f, view.transform.localPosition.x, 4);
        Game.AssertNoErrors();
    }

    // A comma decimal culture: the 16:9 monitor is still found wide; with the wide-screen check turned off on the menu the
    // level takes the screen's own ratio and borders.
    [Fact]
    public void AFullScreenIsFittedAlikeUnderACommaDecimalCulture()
    {
        CultureInfo culture = CultureInfo.CurrentCulture, uiCulture = CultureInfo.CurrentUICulture;
        // Both cultures are restored in finally, so later tests do not run under a comma decimal
        // culture.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        try
        {
            GameObject camera = SceneBehaviourScenes.EnterLevel(true, () =>
            {
                Assert.Equal(("FLAT", 1.77f), (DetectAndSetProjectResolution.monitorType, Camera.main.aspect));
                Game.Click("Button_MM_Options");
                Game.Click("Check_Aspect");
                Game.Click("Apply");
                Assert.Equal(1.7f, Camera.main.aspect);
            });
            // With the wide-screen check off, the right background border stands at the room's
            // edge, 9.6.
            Assert.Equal((1.7f, 9.6f), (camera.camera.aspect, GameObject.Find("BackGroundBorderRight").transform.position.x));
            Game.AssertNoErrors();
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = uiCulture;
        }
    }

    [Fact]
    public void LevelObjectsFadeOpenFlashGlowAndTakeTheLevelsBrightness()
    {
        SceneBehaviourScenes.EnterLevel();
        GameObject closed = GameObject.Find("clickMe_Object_Closed_00"), opened = GameObject.Find("clickMe_Object_Opened_00");
        Host.ClickObject(closed);
        // Halfway through its fade, the closed object's alpha is near 0.5.
        Assert.InRange(closed.renderer.material.color.a, 0.4f, 0.6f);
        Host.Frames(8);
        // After the fade, the closed object is moved to x = -1000 and is fully transparent, while
        // the opened one is opaque.
        Assert.Equal((-1000f, 0f), (closed.transform.position.x, closed.renderer.material.color.a));
        Assert.True(opened.renderer.material.color.a >= 1f);
        // the opened object, which has no parent, closes on a click
        Host.ClickObject(opened);
        Host.Frames(10);
        // Clicking the opened object brings the closed one back to -5 and moves the opened one
        // away.
        Assert.Equal((-5f, -1000f), (closed.transform.position.x, opened.transform.position.x));

        GameObject photo = GameObject.Find("PhotoCamera");
        Host.ClickObject(photo);
        Assert.True(photo.GetComponent<cat_eyes_camera>().enabled);
        Host.Seconds(0.6f);
        // The photo's sprite sheet runs for less than 0.6 s, and the white flash plays.
        Assert.False(photo.GetComponent<cat_eyes_camera>().enabled);
        Assert.True(GameObject.Find("WHITE").animation.IsPlaying("White Flash Anim"));

        GameObject lamp = GameObject.Find("Lamp");
        Host.MoveMouse(Host.ScreenPointOf(lamp));
        Host.Seconds(1);
        // Hovering over the lamp raises its light to 1 within a second.
        Assert.Equal(1f, lamp.light.intensity, 2);

        // gamma 0.5 times CP00L01A's 0.38 / 0.5; the saved contrast in a level
        Assert.Equal(0.38f, GameObject.Find("Directional light").light.intensity, 4);
        // In a level, the contrast effect on the Main Camera takes the saved 0.2.
        Assert.Equal(0.2f, GameObject.Find("Main Camera").GetComponent<ContrastEnhance>().intensity);
        Game.AssertNoErrors();
    }

    [Fact]
    public void SpriteSheetsPauseFadesRampAndAmbientSoundsFollowTheCamera()
    {
        GameObject camera = SceneBehaviourScenes.EnterLevel(atMenu: () => Host.Seconds(5)); // a while on the menu first
        Material smoke = GameObject.Find("Smoke").renderer.material;
        Assert.Equal(new Vector2(0f, 5f / 6f), smoke.mainTextureOffset); // its first frame through the 5 s start delay
        cat_eyes flame = GameObject.Find("Flame").GetComponent<cat_eyes>();
        Assert.True(Host.RunUntil(() => !flame.enabled, 60));
        Vector2 still = flame.renderer.material.mainTextureOffset;
        Assert.True(Host.RunUntil(() => flame.enabled, 320));
        // While cat_eyes is off, the flame's frame holds, and it moves again a few frames after
        // cat_eyes is re-enabled.
        Assert.Equal(still, flame.renderer.material.mainTextureOffset);
        Host.Frames(3);
        Assert.NotEqual(still, flame.renderer.material.mainTextureOffset);

        Material window = GameObject.Find("Window").renderer.materials[0];
        float alpha = window.color.a;
        Host.Seconds(1);
        // The window's alpha rises by 0.2 a second.
        Assert.Equal(alpha + 0.2f, window.color.a, 2); // fades in over 5 s
        Assert.Equal(25, GameObject.Find("MenuBackGround").renderer.sharedMaterial.renderQueue);

        AudioSource gramophone = GameObject.Find("_Gramophone_for_sound").audio;
        Host.Scroll(1f);
        Host.Frame();
        // The gramophone's sound object follows the camera's zoom: after one scroll step its z is
        // -28.
        Assert.Equal(("SFX_Gramophone", true, -28f), (gramophone.clip.name, gramophone.isPlaying, gramophone.transform.position.z));
        Game.AssertNoErrors();
    }
}
