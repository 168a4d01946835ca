/*
 * Plays the game's music, ambience and effects from AudioClip fields that callers pick by field
 * name, resolved through reflection at play time. One source on the main camera carries the
 * current loop and a second carries effects. Sources added to other objects are kept in a list so
 * they follow the same volume, fade, mute and stop actions. Update is a per-frame state machine
 * driven by flags: it steps fade-outs and fade-ins, starts a queued loop once the old one has
 * faded out, and otherwise re-applies the static volume levels. Muting pauses whatever was playing
 * and remembers it, so resuming restarts only those sources.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    /// <summary>
    /// Source for music and ambience; AddLoopSound creates it on the object named "Main Camera"
    /// when none is assigned.
    /// </summary>
    public AudioSource loopAudioSource;
    /// <summary>
    /// Effects source for one-shots and looping effects; created on "Main Camera" on first use if
    /// unassigned.
    /// </summary>
    public AudioSource fxAudioSource;
    /// <summary>
    /// Set while the loop source is fading out; FadeOutSound clears it and sets fadeOutComplete
    /// once the volume reaches its floor.
    /// </summary>
    bool fadeOutLoop;
    float fadeOutTime;
    float fadeInTime;

    float fadeTime;
    bool fadeIn;
    /// <summary>
    /// Name of the clip field StartLoopSound will play; each AddLoopSound overwrites it, so if
    /// several calls arrive during one fade-out only the last name is started.
    /// </summary>
    string soundName;
    /// <summary>
    /// Per-loop volume factor, multiplied by managerSoundVolume whenever the loop volume is set.
    /// </summary>
    float maxVolume;

    bool fadeOutComplete;
    /// <summary>
    /// Set by AddLoopSound when a new loop must wait for the current one to fade out; Update
    /// consumes it together with fadeOutComplete.
    /// </summary>
    bool startNewLoop;
    bool loopNewSound;
    /// <summary>
    /// True between MuteAllSounds and ResumeAllSounds; while set, the volume writes in Update and
    /// AddFxSound are skipped so the main sources stay at 0.
    /// </summary>
    bool stopAllSounds;
    bool fadeOutFx;
    string currentLevel;
    /// <summary>
    /// Sources added to other GameObjects by AddFxOnGo; they are faded, muted and stopped along
    /// with the effects source, and the loops below check each entry for null.
    /// </summary>
    public List<AudioSource> otherAudiosources = new List<AudioSource>();
    /// <summary>
    /// Sources that MuteAllSounds paused because they were playing; ResumeAllSounds plays only
    /// these and then empties the list.
    /// </summary>
    List<AudioSource> pausedAudiosources = new List<AudioSource>();
    /// <summary>
    /// Cleared by StopSoundsWithFade and set again when a fade-out finishes; while false, the
    /// string AddFxSound plays only the "bats" clip.
    /// </summary>
    bool canStartSound;

    /// <summary>
    /// Global volume levels shared by all instances; an idle Update copies or multiplies them into
    /// the sources every frame, so a change takes effect on the next frame.
    /// </summary>
    public static float managerFxVolume;
    public static float managerSoundVolume;

	///all sounds
    public AudioClip button_CLICK;
    /// <summary>
    /// Clip fields are looked up with GetField by their exact name, so renaming one breaks every
    /// caller that still passes the old name as a string.
    /// </summary>
    public AudioClip Button_MM_Play_OVER;
    public AudioClip Button_MM_Play_OUT;
    public AudioClip Button_MM_Extras_OVER;
    public AudioClip Button_MM_Extras_OUT;
    public AudioClip Button_MM_Options_OVER;
    public AudioClip Button_MM_Options_OUT;
    public AudioClip Button_MM_Exit_OVER;
    public AudioClip Button_MM_Exit_OUT;
    public AudioClip Button_ProfileMenu_OVER;
    public AudioClip Button_ProfileMenu_OUT;
    public AudioClip Button_CreditsMenu_OVER;
    public AudioClip Button_CreditsMenu_OUT;
    public AudioClip MM_Crow;
    public AudioClip MM_Thunder;
    public AudioClip MM_BG_Music;
    public AudioClip MM_Rain;
    public AudioClip MM_Wildlife;
    public AudioClip MM_Title_panel;
    public AudioClip MM_B_click_2;
    public AudioClip MM_B_click_3;
    public AudioClip bats;

    public AudioClip Book_closing;
    public AudioClip Book_flying;
    public AudioClip Book_opening;
    public AudioClip hiddenObjectFound;
    public AudioClip hintFilled;
    public AudioClip hintClicked;
    public AudioClip GUI_Arrow_Click;
    public AudioClip GUI_Button_Click;
    public AudioClip Object_found_A;
    public AudioClip Object_found_B;
    public AudioClip Object_found_C;

    public AudioClip BG_Music_Level_1;
    public AudioClip C00L00_amb;
    public AudioClip C00L00_fx_airship;
    public AudioClip C00L00_fx_clock;
    public AudioClip C00L00_fx_violin_close;
    public AudioClip C00L00_fx_violin_open;

    public AudioClip C00L01_amb;
    public AudioClip C00L01_fx_fountain;
    public AudioClip C00L01_fx_handbag;

    public AudioClip C00L02_amb;
    public AudioClip C00L02_fx_car_door_close;
    public AudioClip C00L02_fx_car_door_open;
    public AudioClip C00L02_fx_keys;
    public AudioClip C00L02_fx_siren;

    public AudioClip C01L00_amb;
    public AudioClip C01L00_fx_stove_close;
    public AudioClip C01L00_fx_stove_open;
    public AudioClip C01L00_fx_wheel;

    public AudioClip C01L01_amb;

    public AudioClip C01L02_amb;
    public AudioClip C01L02_fx_siren;
    public AudioClip C01L02_fx_toolbox_close;
    public AudioClip C01L02_fx_toolbox_open;

    public AudioClip C02L00_amb;
    public AudioClip C02L00_amb_electric_door_and_scarecrow;
    public AudioClip C02L00_fx_electric_door;
    public AudioClip C02L00_fx_scarecrow;
    public AudioClip C02L00_fx_trunk_close;
    public AudioClip C02L00_fx_trunk_open;

    public AudioClip C02L01_amb;
    public AudioClip C02L01_fx_flying_bat;

    public AudioClip C02L02_amb;
    public AudioClip C02L02_fx_cage_bird;
    public AudioClip C02L02_fx_cage_skull;
    public AudioClip C02L02_fx_chandelier;
    public AudioClip C02L02_fx_curtain_close;
    public AudioClip C02L02_fx_curtain_open;
    public AudioClip C02L02_fx_helmet_close;
    public AudioClip C02L02_fx_helmet_open;
    public AudioClip C02L02_fx_tomb_close;
    public AudioClip C02L02_fx_tomb_open;

    public AudioClip SFX_Photocamera_minigame;
    public AudioClip SFX_Puzzle_minigame;


    public AudioClip CutScene_00;
    public AudioClip CutScene_01;
    public AudioClip CutScene_02;
    public AudioClip CutScene_03;
    public AudioClip CutScene_04;
    public AudioClip CutScene_05;
    public AudioClip CutScene_06;
    public AudioClip CutScene_07;
    public AudioClip CutScene_08;
    public AudioClip CutScene_10;
    public AudioClip CutScene_11;
    public AudioClip CutScene_12;

    public AudioClip CutScene_fx_00;
    public AudioClip CutScene_fx_01;
    public AudioClip CutScene_fx_02;
    public AudioClip CutScene_fx_03;
    public AudioClip CutScene_fx_04;
    public AudioClip CutScene_fx_05;
    public AudioClip CutScene_fx_06;
    public AudioClip CutScene_fx_07;
    public AudioClip CutScene_fx_08;
    public AudioClip CutScene_fx_10;
    public AudioClip CutScene_fx_11;
    public AudioClip CutScene_fx_12;

    public AudioClip C00L00_cutscene_00_0;
    public AudioClip C00L00_cutscene_00_1;
    public AudioClip C00L00_cutscene_00_2;
    public AudioClip C00L00_cutscene_00_3;
    public AudioClip C00L00_cutscene_00_4;
    public AudioClip C00L00_cutscene_01_0;
    public AudioClip C00L00_cutscene_01_1;
    public AudioClip C00L00_cutscene_01_2;
    public AudioClip C00L00_cutscene_01_3;
    public AudioClip C00L00_cutscene_02_0;
    public AudioClip C00L00_cutscene_02_1;
    public AudioClip C00L00_cutscene_02_2;
    public AudioClip C01L00_cutscene_03_0;
    public AudioClip C01L00_cutscene_03_1;
    public AudioClip C01L00_cutscene_03_2;
    public AudioClip C01L00_cutscene_03_3;
    public AudioClip C01L01_cutscene_04_0;
    public AudioClip C01L01_cutscene_04_1;
    public AudioClip C01L01_cutscene_04_2;
    public AudioClip C01L02_cutscene_05_0;
    public AudioClip C01L02_cutscene_05_1;
    public AudioClip C01L02_cutscene_05_2;
    public AudioClip C01L02_cutscene_05_3;
    public AudioClip C01L02_cutscene_05_4;
    public AudioClip C02L00_cutscene_06_0;
    public AudioClip C02L00_cutscene_06_1;
    public AudioClip C02L00_cutscene_06_2;
    public AudioClip C02L00_cutscene_06_3;
    public AudioClip C02L00_cutscene_06_4;
    public AudioClip C02L01_cutscene_07_0;
    public AudioClip C02L01_cutscene_07_1;
    public AudioClip C02L01_cutscene_07_2;
    public AudioClip C02L01_cutscene_07_3;
    public AudioClip C02L01_cutscene_07_4;
    public AudioClip C02L01_cutscene_07_5;
    public AudioClip C02L02_cutscene_08_0;
    public AudioClip C02L02_cutscene_08_1;
    public AudioClip C02L02_cutscene_08_2;
    public AudioClip C02L02_cutscene_08_3;
    public AudioClip C02L02_cutscene_08_4;

    public AudioClip CP00L00_cutscene_10_0;
    public AudioClip CP00L00_cutscene_10_1;
    public AudioClip CP00L00_cutscene_10_2;
    public AudioClip CP00L00_cutscene_10_3;
    public AudioClip CP00L00_cutscene_10_4;
    public AudioClip CP00L00_cutscene_10_5;
    public AudioClip CP00L00_cutscene_10_6;
    public AudioClip CP00L00_cutscene_10_7;
    public AudioClip CP00L00_cutscene_10_8;
    public AudioClip CP00L00_cutscene_10_9;
    public AudioClip CP00L00_cutscene_10_10;
    public AudioClip CP00L00_cutscene_10_11;

    public AudioClip CP00L00_cutscene_11_0;

    public AudioClip CP00L00_cutscene_12_0;
    public AudioClip CP00L00_cutscene_12_1;
    public AudioClip CP00L00_cutscene_12_2;
    public AudioClip CP00L00_cutscene_12_3;
    public AudioClip CP00L00_cutscene_12_4;
    public AudioClip CP00L00_cutscene_12_5;
    public AudioClip CP00L00_cutscene_12_6;
    public AudioClip CP00L00_cutscene_12_7;


    //////////minigames

    public AudioClip Minigame_BG_Music_01;
    public AudioClip Minigame_Clock_complete;
    public AudioClip Minigame_Clock_lock;
    public AudioClip Minigame_Clock_spin;
    public AudioClip Minigame_Diff_found;
    public AudioClip Minigame_Diff_waterscreen_down;
    public AudioClip Minigame_Diff_waterscreen_up;
    public AudioClip Minigame_Diff_wrong_clik;
    public AudioClip Minigame_Engine_fail;
    public AudioClip Minigame_Engine_spin;
    public AudioClip Minigame_Engine_start;
    public AudioClip Minigame_Engine_Run;
    public AudioClip Minigame_Picture_drop;
    public AudioClip Minigame_Picture_lock;
    public AudioClip Minigame_Picture_pick;
    public AudioClip Minigame_Picture_rotate;
    public AudioClip Minigame_Stone_Complete;
    public AudioClip Minigame_Stone_spin;
    public AudioClip Minigame_Text_drop;
    public AudioClip Minigame_Text_lock;
    public AudioClip Minigame_Text_pick;
    public AudioClip Minigame_cooking_basil_drop;
    public AudioClip Minigame_cooking_basil_pick;
    public AudioClip Minigame_cooking_basil_shaken;
    public AudioClip Minigame_cooking_boil;
    public AudioClip Minigame_cooking_chopping;
    public AudioClip Minigame_cooking_drop;
    public AudioClip Minigame_cooking_drop_1;
    public AudioClip Minigame_cooking_drop_2;
    public AudioClip Minigame_cooking_fire;
    public AudioClip Minigame_cooking_knife_drop;
    public AudioClip Minigame_cooking_knife_pick;
    public AudioClip Minigame_cooking_pick;
    public AudioClip Minigame_cooking_pour;
    public AudioClip Minigame_cooking_scrapping;
    public AudioClip Minigame_cooking_slicing;
    public AudioClip Minigame_cooking_spill;
    public AudioClip Minigame_cooking_spoon_drop;
    public AudioClip Minigame_cooking_spoon_pick;
    public AudioClip emptyclk_2;
    public AudioClip errclk_2;
    public AudioClip fillclk_2;

    public AudioClip CreditsMusic;
    public AudioClip C00L00A_amb;
    public AudioClip C00L00A_fx_drawer_close_01;
    public AudioClip C00L00A_fx_drawer_close_02;
    public AudioClip C00L00A_fx_drawer_open_01;
    public AudioClip C00L00A_fx_drawer_open_02;
    public AudioClip C00L01A_amb;
    public AudioClip C00L01B_amb;
    public AudioClip C00L02A_amb;
    public AudioClip C01L00A_amb;
    public AudioClip C01L01A_amb;
    public AudioClip C01L02A_amb;
    public AudioClip C02L00A_amb;
    public AudioClip C02L01A_amb;
    public AudioClip C02L01AA_amb;
    public AudioClip C02L02A_amb;

    public AudioClip P00L00;
    public AudioClip CP00L00_amb;
    public AudioClip Minigame_axe_chop;
    public AudioClip Minigame_axe_click;
    public AudioClip Minigame_axe_swing;
    public AudioClip Minigame_axe_wrong;
    public AudioClip Minigame_fire_blow;
    public AudioClip Minigame_fire_click;
    public AudioClip Minigame_fire_fly;
    public AudioClip Minigame_fire_ignite;
    public AudioClip Minigame_fire_lit;
    public AudioClip Minigame_fire_wrong;
    public AudioClip P00L00_amb_minigame;
    public AudioClip P00L00_fx_door_close;
    public AudioClip P00L00_fx_door_open;
    public AudioClip Minigame_shoe_drop;
    public AudioClip Minigame_shoe_pick;
    public AudioClip Minigame_shoe_wrong;
    public AudioClip Minigame_shoe_wrong_color;
    public AudioClip CP00L01_amb;
    public AudioClip CP00L01A_amb;
    public AudioClip P00L01A_fx_flash;
    public AudioClip CP00L02_amb;
    public AudioClip Minigame_book_drop;
    public AudioClip Minigame_book_pick;
    public AudioClip Arrange_the_books_opendoor;
    public AudioClip P00L02_fx_closetdoor_close;
    public AudioClip P00L02_fx_closetdoor_open;
    public AudioClip P00L02_fx_secretdoor_close;
    public AudioClip P00L02_fx_secretdoor_open;
    public AudioClip CP00L03_amb;
    public AudioClip Minigame_mirror_float;
    public AudioClip Minigame_mirror_piece_drop;
    public AudioClip Minigame_mirror_piece_lock;
    public AudioClip Minigame_mirror_piece_pick;
    public AudioClip SFX_Crystal_sparkles;
    public AudioClip SFX_Crystal_sparkles1; 
    public AudioClip SFX_Gramophone;
    public AudioClip SFX_Horn;
    public AudioClip SFX_Violin;
    public AudioClip SFX_Violin_2;
    public AudioClip SFX_Violin_3;

    void Start()
    {
        canStartSound = true;
        fadeInTime = 4;
        fadeOutTime = 4;
        fadeTime = 0;
        // Both static levels return to 1 whenever a SoundManager starts, replacing any value set
        // before.
        managerFxVolume = 1;
        managerSoundVolume = 1;
    }

    void Update()
    {
        // Fades are stepped before the queued-loop check, so a loop fade-out that finishes this
        // frame lets the new loop start in the same Update call.
        if (fadeOutLoop)
        {
            FadeOutSound(loopAudioSource);
        }
        
        if (fadeOutFx)
        {
            FadeOutSound(fxAudioSource);
            // Null entries are ignored inside FadeOutSound; the fade for all these sources ends
            // when the first non-loop source reaches the floor, since that clears fadeOutFx for
            // every one of them.
            for (int i = 0; i < otherAudiosources.Count; i ++)
            {
                FadeOutSound(otherAudiosources[i]);
            }
        }

        if (fadeIn)
        {
            FadeInSound(loopAudioSource);
        }

        // FadeOutSound left the loop source at volume 0 with no clip, so the clip named by
        // soundName starts silent and FadeInSound raises it from the next frame on.
        if(fadeOutComplete && startNewLoop)
        {
            fadeOutComplete = false;
            startNewLoop = false;
            fadeIn = true;
            StartLoopSound(loopNewSound);
        }
        // Only when no fade or mute is in progress are volumes forced to their levels, e.g.
        // maxVolume 0.5 and managerSoundVolume 0.8 give the loop 0.4; the effects source gets
        // managerFxVolume alone, without the factor passed to AddFxSound.
        if (!fadeIn && !fadeOutLoop && !stopAllSounds && !fadeOutFx)
        {
            if(fxAudioSource)
            fxAudioSource.volume = managerFxVolume;
            if(loopAudioSource)
            loopAudioSource.volume = maxVolume * managerSoundVolume;
            for (int i = 0; i < otherAudiosources.Count; i++)
            {
                if(otherAudiosources[i] != null)
                otherAudiosources[i].volume = managerFxVolume;
            }
        }
    }

    /// <summary>
    /// Switches the loop to the clip field named _soundName in one of three ways. When _fadeIn is
    /// false it switches immediately. When a clip is playing, it fades that clip out and lets
    /// Update start the new one. When nothing plays, it starts the new clip at volume 0 and fades
    /// it in. Any exception, such as a name with no matching field or no "Main Camera" object, is
    /// caught and logged.
    /// </summary>
    public void AddLoopSound(string _soundName, bool _fadeIn = true, float _maxVolume = 1, bool loop = true)
    {
        try
        {
            soundName = _soundName;
            maxVolume = _maxVolume;
            loopNewSound = loop;
            if (loopAudioSource == null)
            {
                // GameObject.Find returns null when no object has that name, so AddComponent then
                // throws and the catch below logs it.
                loopAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
            }
            if (!_fadeIn)
            {
                StartLoopSound(loop);
            }
            else if (loopAudioSource.isPlaying)
            {
                
                // The new clip is not started here; Update starts it once FadeOutSound reports the
                // old one silent.
                fadeOutLoop = true;
                fadeOutComplete = false;
                startNewLoop = true;
            }
            else
            {
                // Starts silent so FadeInSound can ramp up from 0 on the following frames.
                loopAudioSource.volume = 0;
                fadeIn = true;

                StartLoopSound(loop);

            }
        }
        catch
        {
            Debug.Log("something is wrong with " + _soundName);
        }
    }

    void StartLoopSound(bool loop = true)
    {
        // GetField returns null for a name that is not a public instance field, so GetValue
        // throws; the cast throws if the field holds something other than an AudioClip.
        loopAudioSource.clip = (AudioClip)this.GetType().GetField(soundName).GetValue(this);
        loopAudioSource.loop = loop;
        loopAudioSource.playOnAwake = true;
        loopAudioSource.Play();
    }
    /// <summary>
    /// Plays a named clip on the effects source, either once through PlayOneShot or as a replacing
    /// loop. While canStartSound is false, from StopSoundsWithFade until a fade-out ends, only the
    /// "bats" clip is let through, by the same steps. Failures are swallowed without a log.
    /// </summary>
    public void AddFxSound(string _soundName, float maxVolume = 1, bool loop = false)
    {
        try
        {
            if (canStartSound)
            {
                if (fxAudioSource == null)
                {
                    fxAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
                }
				///set volume only if mute all sounds = false
                if (!stopAllSounds)
                {
                    // E.g. maxVolume 0.5 with managerFxVolume 0.8 sets the source to 0.4, and that
                    // value is also passed as the one-shot's volume scale; while muted the volume
                    // stays 0, so the clip starts silent.
                    fxAudioSource.volume = maxVolume * managerFxVolume;
                }
				///play sound without loop 
                if (!loop)
                {
                    fxAudioSource.PlayOneShot((AudioClip)this.GetType().GetField(_soundName).GetValue(this), fxAudioSource.volume);

                }
				///play sound with loop 
                else
                {
                    // The looping branch replaces the source's clip and restarts it, so only one
                    // looping effect runs on this source at a time.
                    fxAudioSource.clip = (AudioClip)this.GetType().GetField(_soundName).GetValue(this);
                    fxAudioSource.loop = true;
                    fxAudioSource.playOnAwake = true;
                    fxAudioSource.Play();
                }

            }
            else
            {
                if(_soundName == "bats")
                {
                    if (fxAudioSource == null)
                    {
                        fxAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
                    }
                    ///set volume only if mute all sounds = false
                    if (!stopAllSounds)
                    {
                        fxAudioSource.volume = maxVolume * managerFxVolume;
                    }
                    ///play sound without loop 
                    if (!loop)
                    {
                        fxAudioSource.PlayOneShot((AudioClip)this.GetType().GetField(_soundName).GetValue(this), fxAudioSource.volume);

                    }
                    ///play sound with loop 
                    else
                    {
                        fxAudioSource.clip = (AudioClip)this.GetType().GetField(_soundName).GetValue(this);
                        fxAudioSource.loop = true;
                        fxAudioSource.playOnAwake = true;
                        fxAudioSource.Play();
                    }

                }
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Plays a clip passed in directly, skipping the name lookup and the canStartSound check;
    /// Unity's bool test on fxAudioSource also treats a destroyed component as missing.
    /// </summary>
    public void AddFxSound(AudioClip _sound, float maxVolume = 1)
    {
        try
        {
            if (!fxAudioSource)
            {
                fxAudioSource = GameObject.Find("Main Camera").AddComponent<AudioSource>();
            }
            if (!stopAllSounds)
            {
                fxAudioSource.volume = maxVolume * managerFxVolume;
            }
            fxAudioSource.PlayOneShot(_sound, fxAudioSource.volume);
        }
        catch
        {

        }
    }
    /// <summary>
    /// Adds a fresh AudioSource to go on every call and registers it in otherAudiosources, so
    /// repeated calls on one object stack sources. The clip is looked up first, so an unknown name
    /// adds nothing. The new source keeps its default volume until an idle Update sets it to
    /// managerFxVolume.
    /// </summary>
    public void AddFxOnGo(GameObject go, string _sound, float maxVolume = 1, bool loop = false)
    {
        try
        {
            AudioClip clip = (AudioClip)this.GetType().GetField(_sound).GetValue(this);
            AudioSource _audioSouce = go.AddComponent<AudioSource>();
            _audioSouce.clip = clip;
            _audioSouce.loop = loop;
            _audioSouce.playOnAwake = true;
            _audioSouce.Play();
            otherAudiosources.Add(_audioSouce);

        }
        catch
        {
            Debug.Log("something is wrong with " + _sound);
        }
    }
    /// <summary>
    /// Starts fades instead of stopping at once; at 0.005 per frame, a source at volume 1 needs
    /// about 180 frames to reach the 0.1 floor, about 3 s at 60 fps. canStartSound returns to true
    /// only when one of these fades ends.
    /// </summary>
    public void StopSoundsWithFade()
    {
        canStartSound = false;
        if (loopAudioSource != null)
        {
            fadeOutLoop = true;
        }
        if (fxAudioSource != null)
        {
            fadeOutFx = true;
        }
    }
    /// mute all sounds
    public void MuteAllSounds()
    {
        // Pauses rather than stops so playback can continue, and records only sources that were
        // playing. Both main sources must already exist, since they are used without null checks.
        // A second call finds them paused and adds nothing.
        stopAllSounds = true;
        loopAudioSource.volume = 0;
        if (loopAudioSource.isPlaying)
        {
            loopAudioSource.Pause();
            pausedAudiosources.Add(loopAudioSource);
        }
        fxAudioSource.volume = 0;
        if (fxAudioSource.isPlaying)
        {
            fxAudioSource.Pause();
            pausedAudiosources.Add(fxAudioSource);
        }
        for (int i = 0; i < otherAudiosources.Count; i++)
        {
            if (otherAudiosources[i] != null && otherAudiosources[i].isPlaying)
            {
                otherAudiosources[i].Pause();
                pausedAudiosources.Add(otherAudiosources[i]);
            }
        }
    }
    /// mute all sounds & stop playing clip
    public void StopAllSounds()
    {
        // Stops and forgets the other sources but leaves their components on their objects. The
        // two main sources stay at volume 0 until the next idle Update restores them. Mute state,
        // the paused list and the fade flags are not touched.
        Debug.Log("@@@@@@@@@@@@@@@@@@stop all sounds");
        loopAudioSource.volume = 0;
        if (loopAudioSource.isPlaying)
        {
            loopAudioSource.Stop();
            loopAudioSource.clip = null;
        }
        fxAudioSource.volume = 0;
        if (fxAudioSource.isPlaying)
        {
            fxAudioSource.Stop();
        }
        for (int i = 0; i < otherAudiosources.Count; i++)
        {
            if (otherAudiosources[i] != null)
            {
                otherAudiosources[i].Stop();
                otherAudiosources[i].clip = null;    
            }
        }
        otherAudiosources.Clear();
    }
    public void DestroyAllSounds()
    {
        // Clears clips, empties the list, then stops every AudioSource that FindObjectsOfType
        // returns, including ones this manager never registered; of the flags, only fadeOutFx is
        // reset.
        loopAudioSource.volume = 0;
        if (loopAudioSource.isPlaying)
        {
            loopAudioSource.clip = null;
        }
        fxAudioSource.volume = 0;
        if (fxAudioSource.isPlaying)
        {
            fxAudioSource.clip = null;
        }
        for (int i = 0; i < otherAudiosources.Count; i++)
        {
            if (otherAudiosources[i] != null)
            {
                otherAudiosources[i].clip = null;
            }
        }
        otherAudiosources.Clear();
        AudioSource[] allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource item in allAudioSources)
        {
            item.Stop();
        }
        fadeOutFx = false;
    }
    public void ResumeAllSounds()
    {
        // Does nothing unless MuteAllSounds ran; the effects source goes back to managerFxVolume
        // without any per-call factor, and sources that were not playing at mute time stay
        // stopped.
        if (stopAllSounds)
        {
            stopAllSounds = false;
            loopAudioSource.volume = maxVolume * managerSoundVolume;
            if (pausedAudiosources.Contains(loopAudioSource))
            loopAudioSource.Play();
            fxAudioSource.volume = managerFxVolume;
            if (pausedAudiosources.Contains(fxAudioSource))
            fxAudioSource.Play();
            for (int i = 0; i < otherAudiosources.Count; i++)
            {
                if (otherAudiosources[i] != null && pausedAudiosources.Contains(otherAudiosources[i]))
                {
                    otherAudiosources[i].Play();
                }
            }
            pausedAudiosources.Clear();
        }
    }
    void FadeOutSound(AudioSource targetAudioSource)
    {

        fadeTime += Time.deltaTime;
        if (targetAudioSource != null)
        {
            // Steps by a fixed 0.005 per call, so fade length depends on frame rate; from 0.3 it
            // takes about 40 calls to reach 0.1, after which the source is silenced, stopped and
            // its clip cleared.
            if (targetAudioSource.volume > 0.1)
            {
                targetAudioSource.volume -= 0.005f;
            }
            else
            {
                // Any finished fade re-enables effects. The flag cleared depends on the source:
                // the loop source reports fadeOutComplete for a queued loop, and any other source
                // clears fadeOutFx.
                canStartSound = true;
                targetAudioSource.volume = 0;

                fadeTime = 0;
                targetAudioSource.Stop();
                targetAudioSource.clip = null;
                if (targetAudioSource ==loopAudioSource)
                {
                    fadeOutComplete = true;
                    fadeOutLoop = false;
                }
                else
                {
                    fadeOutFx = false;
                }
            }
            
        }
    }
    /// <summary>
    /// Raises volume by 0.05 per call up to maxVolume times the matching static level, overshooting
    /// by up to one step. E.g. aiming at 0.42 from 0, eight steps reach 0.40 and the ninth gives
    /// 0.45; the next call ends the fade, and the same Update then sets exactly 0.42.
    /// </summary>
    void FadeInSound(AudioSource targetAudioSource)
    {
        float volumeToReach;
        if (targetAudioSource == loopAudioSource)
        {
            volumeToReach = managerSoundVolume;
        }
        else
        {
            volumeToReach = managerFxVolume;
        }
        if (!stopAllSounds)
        {
            fadeTime += Time.deltaTime;
            if (targetAudioSource.volume < maxVolume * volumeToReach)
            {
                targetAudioSource.volume += 0.05f;
            }
            else
            {
                fadeIn = false;
                fadeTime = 0;
            }
        }
        else
        {
            // If muted meanwhile, the fade is dropped and the volume stays where it is.
            fadeIn = false;
        }
    }
    /// <summary>
    /// Stops only the effects source; the loop source, the other sources and all fade flags are
    /// left as they are.
    /// </summary>
    public void stopFxSounds()
    {
        if(fxAudioSource != null)
        fxAudioSource.Stop();
    }
}
