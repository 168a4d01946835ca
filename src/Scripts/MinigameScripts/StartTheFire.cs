/*
 * Runs a match-lighting timing game with four sliders that MoveSliders components move along y.
 * Start records the slider positions and starts slider 1, and Update checks the current slider's y
 * against a per-slider window when its button is clicked. A hit calls NextSlider, which starts a
 * two-stage iTween flight (MoveFinished, then MoveFinished1) that finally opens the next, faster
 * slider. A miss steps back one slider through PrevSlider. sliderNumber advances before the tweens
 * end, so the callbacks address the flown slider as sliderNumber - 1; the fourth hit or
 * SkipPressed leads to FinishLevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class StartTheFire : MonoBehaviour {

    Transform slidersContainerRef;
    /// <summary>
    /// 1-based index of the active slider, used to build the names Slider{n}, Button{n}, Match{n}
    /// and Match_flame{n}; it becomes 5 after the fourth hit.
    /// </summary>
    int sliderNumber;
    /// <summary>
    /// Speed given to each new MoveSliders: 1.3 for slider 1, then 1.6, 1.9 and 2.2, and 0.3 lower
    /// again after each miss.
    /// </summary>
    float speed;
    bool corect;
    MoveSliders sliderMover;
    int totalSliders;
    float speedAdjustment;
    bool finishLevel;
    /// <summary>
    /// False from a click until the next slider is ready, so clicks during the flight tweens are
    /// ignored.
    /// </summary>
    bool canBeClicked;
    SoundManager soundManagerRef;
    float sliderPozWhenClicked;

    /// <summary>
    /// Indexed by sliderNumber, so entry 0 is padding. With the tolerances below, the y windows are
    /// (0.9, 1.85), (1.0, 1.85), (1.1, 1.85) and (1.2, 1.85): the top stays fixed while the bottom
    /// rises 0.1 per slider.
    /// </summary>
    float[] hotSpotPosition = { 0, 1.375f, 1.425f, 1.475f, 1.525f };
    float[] hotSpotTolerance = { 0, 0.475f, 0.425f, 0.375f, 0.325f };

    Vector3[] trajectryPoints = new Vector3[2];

    /// <summary>
    /// Start positions of Slider1 to Slider4 at index n - 1, which StopMatchFire uses to put a
    /// slider back after a miss.
    /// </summary>
    List<Vector3> initialSliderPoz = new List<Vector3>();

    void Start() {
        canBeClicked = true;
        slidersContainerRef = GameObject.Find("Sliders").transform;
        sliderNumber = 1;
        speed = 1.0f;
        corect = false;
        totalSliders = 4;

        speedAdjustment = 0.3f;
        speed += speedAdjustment;

        trajectryPoints[0] = GameObject.Find("PozitieBanda").transform.position;
        trajectryPoints[1] = GameObject.Find("PozitieFoc").transform.position;

        StartNewSlider();

        OpenWorldGameManager.ContinueTransition();

        for (int i = 1; i <= totalSliders; ++i) {
            initialSliderPoz.Add(slidersContainerRef.FindChild("Slider" + i).transform.position);
        }


        // Any exception from finding or using the sound manager is ignored here, and every later
        // sound call is wrapped the same way.
        try {
            soundManagerRef = GameObject.Find("Main Camera").GetComponent<SoundManager>();
            soundManagerRef.AddFxSound("P00L00_amb_minigame", 1f, true);
            soundManagerRef.AddLoopSound("Minigame_BG_Music_01", true, 1f, true);
            soundManagerRef.AddFxSound("Minigame_fire_fly", 1f, true);
        }
        catch (Exception e) { }
    }

    void StartNewSlider() {
        canBeClicked = true;

        // Each slider gets a new MoveSliders component; NextSlider and PrevSlider call
        // RemoveScript on the old one first.
        sliderMover = slidersContainerRef.FindChild("Slider" + sliderNumber).gameObject.AddComponent<MoveSliders>();
        sliderMover.CustomConstructor();
        sliderMover.ResetSliderVariables();
        sliderMover.liniarSlider = true;
        sliderMover.min = 0.7f;
        sliderMover.max = 3f;
        sliderMover.speed = speed;
        sliderMover.axis = "y";

        GameObject.Find("Match" + sliderNumber).renderer.enabled = true;
        // Shows the current match fully opaque; MoveFinished1 and StopMatchFire later set a
        // match's alpha to 0.
        GameObject.Find("Match" + sliderNumber).AddComponent<FadeScript>().SetAlpha(GameObject.Find("Match" + sliderNumber).renderer.material, 1.0f);
    }

    void NextSlider() {
        // This must run before sliderNumber is incremented, because it lights and moves the slider
        // that was just hit.
        StartFireAnimations();
        GameObject.Find("Button" + sliderNumber).renderer.material.mainTexture = Resources.Load("StartTheFireMinigame/button_inactive") as Texture2D; // deactivate old button
        sliderNumber++;
        speed += speedAdjustment;
        sliderMover.RemoveScript();
    }

    void PrevSlider() {

        try {
            soundManagerRef.AddFxSound("Minigame_fire_wrong");
        }
        catch (Exception e) { }

        // After the decrement, StopMatchFire treats sliderNumber as the slider returned to and
        // sliderNumber + 1 as the one given up. Example: a miss on slider 3 resets Slider2 to
        // initialSliderPoz[1], greys Button3, hides Match3 and restarts slider 2 at speed 1.6.
        sliderNumber--;
        StopMatchFire();
        speed -= speedAdjustment;
        sliderMover.RemoveScript();
        StartNewSlider();
    }

    void Update() {
        if (canBeClicked && Input.GetButtonDown("Fire1") && Time.timeScale == 1) {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit)) {
                // Only the button with the current number counts; a hit on any other collider does
                // nothing.
                if (hit.collider.name.Contains("Button" + sliderNumber)) {
                    try {
                        soundManagerRef.AddFxSound("Minigame_fire_click");
                    }
                    catch (Exception e) { }
                    canBeClicked = false;
                    GameObject.Find("Button" + sliderNumber).renderer.material.mainTexture = Resources.Load("StartTheFireMinigame/button_down") as Texture2D;

                    Transform sliderRef = slidersContainerRef.FindChild("Slider" + sliderNumber);

                    // The bounds are strict, so a y exactly on a window edge is a miss.
                    if (sliderRef.position.y > hotSpotPosition[sliderNumber] - hotSpotTolerance[sliderNumber] &&
                        sliderRef.position.y < hotSpotPosition[sliderNumber] + hotSpotTolerance[sliderNumber]) {

                        corect = true;
                    }
                    else {
                        corect = false;
                    }

                    sliderPozWhenClicked = sliderRef.position.y;

                    if (corect) {
                        if (sliderNumber <= totalSliders) {
                            NextSlider();
                        }
                        else {
                            Debug.Log("FINISH");
                            finishLevel = true;
                        }
                    }
                    else {
                        // A miss on slider 1 has no slider to fall back to; the release branch
                        // below turns clicking back on.
                        if (sliderNumber > 1) {
                            PrevSlider();
                        }
                    }
                }
            }
        }

        if (!canBeClicked && Input.GetButtonUp("Fire1")) {
            // Only slider 1 is re-enabled on release; for later sliders StartNewSlider or
            // MoveFinished1 does it.
            if (sliderNumber == 1)
                canBeClicked = true;

            try {
                // The lookup can fail when no button carries the current number, and then the
                // exception is ignored.
                GameObject.Find("Button" + sliderNumber).renderer.material.mainTexture = Resources.Load("StartTheFireMinigame/button_up") as Texture2D;
            }
            catch (Exception ex) { }
        }
        
		if (Input.GetKeyUp(KeyCode.U)) {
            SkipPressed();
        }
        
        
    }

    public void SkipPressed() {
        // Keeps the finish sequence from running a second time.
        if (finishLevel)
            return;
        GameObject.Find("Sliders").SetActiveRecursively(false);
        GameObject.Find("Animation_SS_FireBlower").GetComponent<PictureAnimationScript>().StartAnimation();
        GameObject.Find("Soba_flame_small").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("Soba_flame_big").GetComponent<ParticleSystem>().enableEmission = true;
        sliderMover.stopAllSliders = true;
        FinishLevel();
    }

    void StartFireAnimations() {

        try {
            soundManagerRef.AddFxSound("Minigame_fire_ignite");
        }
        catch (Exception e) { }

        GameObject.Find("Match_flame" + sliderNumber).GetComponent<ParticleSystem>().enableEmission = true;

        Vector3 endPosition;
        endPosition = GameObject.Find("PozitieBanda").transform.position;

        // The speed is computed once from this frame's deltaTime, so the flight speed depends on
        // the frame rate at the click, about 1.67 at 60 fps.
        iTween.MoveTo(GameObject.Find("Slider" + sliderNumber), iTween.Hash("position", endPosition, "easetype", iTween.EaseType.linear, "speed", 100 * Time.deltaTime, "oncomplete", "MoveFinished", "oncompletetarget", this.gameObject));

    }

    void StopMatchFire() {
        GameObject.Find("Button" + (sliderNumber + 1)).renderer.material.mainTexture = Resources.Load("StartTheFireMinigame/button_inactive") as Texture2D;
        GameObject.Find("Button" + (sliderNumber)).renderer.material.mainTexture = Resources.Load("StartTheFireMinigame/button_up") as Texture2D;

        GameObject.Find("Match_flame" + sliderNumber).GetComponent<ParticleSystem>().enableEmission = false;

        // The index is sliderNumber - 1 because the list is 0-based while slider numbers start at
        // 1.
        GameObject.Find("Slider" + (sliderNumber)).transform.position = initialSliderPoz[sliderNumber - 1];

        GameObject.Find("Match" + sliderNumber).AddComponent<FadeScript>().SetAlpha(GameObject.Find("Match" + sliderNumber).renderer.material, 1.0f);
        GameObject.Find("Match" + (sliderNumber + 1)).AddComponent<FadeScript>().SetAlpha(GameObject.Find("Match" + (sliderNumber + 1)).renderer.material, 0.0f);
    }

    public void FinishLevel() {
        Debug.Log("minigame finished");
        finishLevel = true;

        // Started from the normal game, the end dialogue opens with "Done". Started from extras,
        // the flag is reset to false and DelayMinigame is called with 5.0 instead.
        if (!GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras) {
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
        }
        else {
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras = false;
            GameObject.Find("Main Camera").GetComponent<DelayForMinigameInExtras>().DelayMinigame(5.0f);
        }

    }

    void MoveFinished() {
        GameObject.Find("Soba_flame_small").GetComponent<ParticleSystem>().enableEmission = true;

        // NextSlider has already advanced sliderNumber, so sliderNumber - 1 is the slider that
        // just reached PozitieBanda; it now goes on to PozitieFoc.
        GameObject nextFlame = GameObject.Find("Match" + (sliderNumber - 1));
        GameObject.Find("Match_flame" + (sliderNumber - 1)).GetComponent<ParticleSystem>().enableEmission = false;

        Vector3 endPosition;
        endPosition = GameObject.Find("PozitieFoc").transform.position;
        iTween.MoveTo(GameObject.Find("Slider" + (sliderNumber - 1)), iTween.Hash("position", endPosition, "easetype", iTween.EaseType.linear, "speed", 100 * Time.deltaTime, "oncomplete", "MoveFinished1", "oncompletetarget", this.gameObject));

        nextFlame.AddComponent<FadeScript>().StartFade(nextFlame.renderer.material, 0.5f, "out");
    }

    void MoveFinished1() {
        // After slider k is hit, sliderNumber is k + 1, so this branch covers sliders 1 to 3 and
        // the else branch ends the game after slider 4.
        if (sliderNumber <= totalSliders) {
            try {
                soundManagerRef.AddFxSound("Minigame_fire_blow");
            }
            catch (Exception e) { }


            GameObject.Find("Button" + (sliderNumber)).renderer.material.mainTexture = Resources.Load("StartTheFireMinigame/button_up") as Texture2D;
            GameObject.Find("Animation_SS_FireBlower").GetComponent<PictureAnimationScript>().StartAnimation();
            GameObject.Find("Soba_flame_small").GetComponent<ParticleSystem>().enableEmission = false;

            // Clicking resumes only here, once both flights of the previous slider are done.
            canBeClicked = true;
            GameObject disableMatch = GameObject.Find("Match" + (sliderNumber - 1));
            // Hides the match of the slider whose flight just ended.
            disableMatch.GetComponent<FadeScript>().SetAlpha(disableMatch.renderer.material, 0.0f);

            StartNewSlider();
        }
        else {

            try {
                soundManagerRef.AddFxSound("Minigame_fire_blow");
                soundManagerRef.AddFxSound("Minigame_fire_blow");
            }
            catch (Exception e) { }

            GameObject.Find("Animation_SS_FireBlower").GetComponent<PictureAnimationScript>().StartAnimation();
            GameObject.Find("Soba_flame_small").GetComponent<ParticleSystem>().enableEmission = true;

            GameObject.Find("Soba_flame_big").GetComponent<ParticleSystem>().enableEmission = true;
            sliderMover.stopAllSliders = true;
            FinishLevel();
        }
    }
}
