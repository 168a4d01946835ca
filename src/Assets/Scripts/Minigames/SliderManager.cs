/*
 * Runs an eight-gauge minigame in which each gauge must be solved in order. A click on the crank
 * starts the engine sprite animation for a timed window, arms the current gauge's button and makes
 * its needle sweep. A click on that armed button tests the needle angle against the gauge's Slider
 * entry. A correct press locks the gauge and moves play to the next one, while a wrong press
 * resets the needle and steps back one gauge. The engine's myAnimation component acts as the
 * shared clock: while it runs, needles sweep and the button stays armed, and once it stops, Update
 * disarms the button every frame. After the eighth success every gauge is set to its solved angle,
 * and 59 frames later the level-end dialogue is requested.
 */
using UnityEngine;
using System;

public class SliderManager : MonoBehaviour
{

    /// <summary>
    /// Index into mySlider of the gauge in play; it also selects button_(index+1). It rises by one
    /// on a correct press and drops by one on a wrong press, never below 0.
    /// </summary>
    public int currentSliderIndex;
    GameObject manivela;
    GameObject engine;
    GameObject button;
    /// <summary>
    /// Needle object of the current gauge; it is reassigned every time currentSliderIndex changes
    /// so the two stay in step.
    /// </summary>
    GameObject currentObject;
    /// <summary>
    /// Set when the last gauge passes; declareFinished then blocks all further input handling in
    /// Update and is also set by finishGame.
    /// </summary>
    public bool finished;
    bool declareFinished;
    public System.Collections.Generic.List<Slider> mySlider = new System.Collections.Generic.List<Slider>();
    float noSeconds = 1.5f;
    Texture redTexture, greenTexture;
    DateTime time;


    /// <summary>
    /// Frame counter: 0 while playing, set to 1 when the game ends, then incremented every frame.
    /// The dialogue call fires on the single frame it equals 60.
    /// </summary>
    int callGameManagerTime;
    void Awake()
    {
        engine = GameObject.Find("engine");
        // The engine's myAnimation is added in Awake so it exists before any Start runs, because
        // silderAnimate and this class query it.
        initiateAnimators();
    }
    void initiateAnimators()
    {
        engine.AddComponent<myAnimation>();
    }
    void Start()
    {
        manivela = GameObject.Find("manivela_1");
        button = GameObject.Find("button_1");

        // AddComponent runs the new component's Awake at once, so each button's textures are
        // loaded before deActivate applies the idle texture. All eight buttons begin disabled so
        // no press animation ticks; only the current gauge's button gets enabled.
        for (int i = 1; i < 9; i++)
        {
            GameObject.Find("button_" + i).AddComponent<animationButton>();
            GameObject.Find("button_" + i).GetComponent<animationButton>().deActivate();
            GameObject.Find("button_" + i).GetComponent<animationButton>().enabled = false;
        }


        // Each entry carries the name of its needle object, and "left" or "right" in that name
        // decides the sweep setup below. isCorrect and greenAreaStart are read from these entries
        // later.
        mySlider.Add(new Slider(315, 360, 0, 0, 0, "Indicator_left_1"));
        mySlider.Add(new Slider(2, 46, 0, 0, 0, "Indicator_right_2"));
        mySlider.Add(new Slider(12, 333, 0, 0, 0, "Indicator_left_3"));
        mySlider.Add(new Slider(307, 340, 0, 0, 0, "Indicator_left_4"));
        mySlider.Add(new Slider(320, 353, 0, 0, 0, "Indicator_left_5"));
        mySlider.Add(new Slider(21, 46, 0, 0, 0, "Indicator_right_6"));
        mySlider.Add(new Slider(329, 350, 0, 0, 0, "Indicator_left_7"));
        mySlider.Add(new Slider(30, 49, 0, 0, 0, "Indicator_right_8"));



        for (int i = 0; i < mySlider.Count; i++)
        {
            GameObject.Find(mySlider[i].name).AddComponent<silderAnimate>();
            // Left needles start at z 63 with direction 1. Right needles start at -63, which Unity
            // stores as 297, with direction -1. Both therefore sweep the same 297–63 arc through
            // 0, starting from opposite ends.
            if (mySlider[i].name.Contains("left"))
            {
                mySlider[i].direction = 1;
                mySlider[i].initialPosition = 63;
                GameObject.Find(mySlider[i].name).GetComponent<silderAnimate>().direction = 1;

            }
            else
            {
                mySlider[i].direction = -1;
                mySlider[i].initialPosition = -63;
                GameObject.Find(mySlider[i].name).GetComponent<silderAnimate>().direction = -1;
            }

        }

        // Only gauge 1 is playable at start; the button field already refers to button_1.
        GameObject.Find("button_" + 1).GetComponent<animationButton>().enabled = true;
        currentObject = GameObject.Find(mySlider[currentSliderIndex].name);
        currentObject.GetComponent<silderAnimate>().Starts();
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("Minigame_BG_Music_01", true, 1, true);
        OpenWorldGameManager.ContinueTransition();
    }

    public GameObject getHitObject(Vector3 pos)
    {
        // Casts a ray from the main camera through the screen point and returns the hit object, or
        // null if nothing with a collider is hit.
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            Debug.Log(hit.transform.gameObject.name);
            return hit.transform.gameObject;
        }
        return null;
    }
    bool isButtonActive()
    {
        // True after Activate or animate on the current button, false after deActivate or
        // setFinal.
        if (button.GetComponent<animationButton>().isButtonActive())
            return true;

        return false;
    }
    /// <summary>
    /// Puts every gauge in its solved state: each button is enabled and shows its final glow, and
    /// each needle's silderAnimate is disabled with direction 0 and its z set to greenAreaStart.
    /// runAnimation is called once per gauge, adding 20 s each time. myAnimation is then disabled,
    /// so its Update no longer switches the sprite off and the engine keeps animating.
    /// </summary>
    void finishGame()
    {
        declareFinished = true;

        Debug.Log("AAAAAAAAAAAAAAAAAAAAAAA " + mySlider.Count);

        engine.GetComponent<myAnimation>().stopAnimation();

        for (int i = 0; i < mySlider.Count; i++)
        {

            GameObject.Find("button_" + (i + 1)).GetComponent<animationButton>().enabled = true;
            GameObject.Find("button_" + (i + 1)).GetComponent<animationButton>().setFinal();


            GameObject.Find(mySlider[i].name).GetComponent<silderAnimate>().enabled = false;
            GameObject.Find(mySlider[i].name).GetComponent<silderAnimate>().direction = 0;
            GameObject.Find(mySlider[i].name).transform.eulerAngles = new Vector3(0, 0, mySlider[i].greenAreaStart);

            engine.GetComponent<myAnimation>().runAnimation();
        }

        engine.GetComponent<myAnimation>().enabled = false;

    }

    void activateButton()
    {
        button.GetComponent<animationButton>().Activate();
    }


    void deactivateButton()
    {
        button.GetComponent<animationButton>().deActivate();
    }

    void animateButton()
    {
        button.GetComponent<animationButton>().animate();
    }
    void runAnimationOnObjects()
    {
        float rotation = currentObject.transform.eulerAngles.z;
        if (currentObject.transform.eulerAngles.z > 297 - 1)
        {
            rotation = rotation - 360;
        }
        rotation = -rotation + 63;
        if (currentObject.name.Contains("right"))
        {
            rotation = 126 - rotation;
        }
        // The click only takes effect if the crank's Animation reports clip "Take 001" playing
        // after Play(). In that case the engine window is extended by 20 s, the current button is
        // armed, and the needle gets its speed. blowPressure(205, 1) gives a tick of 1/205 ≈
        // 0.0049 s and a step of 500/205 ≈ 2.44 degrees times the needle's direction.
        GameObject.Find("manivela_1").GetComponent<Animation>().Play();
        if (manivela.GetComponent<Animation>().IsPlaying("Take 001"))
        {
            engine.GetComponent<myAnimation>().runAnimation();
            time = DateTime.Now;
            activateButton();
            currentObject.GetComponent<silderAnimate>().blowPressure(205, 1);
        }
    }
    void updateButtonStatus()
    {

    }
    void Update()
    {

        if (callGameManagerTime > 0)
            callGameManagerTime++;

        // Reached 59 frames after the counter is set to 1. The counter keeps rising afterwards, so
        // this call happens only once.
        if (callGameManagerTime == 60)
        {
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
        }


        if (!declareFinished)
        {
            // Disarming every frame while the engine is off means the button can only be pressed
            // inside the window a crank click opens.
            if (!engine.GetComponent<myAnimation>().isAnimationRunning())
            {
                deactivateButton();
            }
            if (Input.GetMouseButtonDown(0))
            {

                if (!finished)
                {
                    GameObject hitObject = getHitObject(Input.mousePosition);

                    if (hitObject != null)
                    {

                        if (hitObject.name.Contains("manivela_1"))
                        {
                            GameObject.Find("Main Camera").GetComponent<SoundManager>().stopFxSounds();
                            GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_Engine_spin", 1, false);
                            runAnimationOnObjects();
                        }

                        // Only the current gauge's button counts, and only while armed. animate()
                        // starts the press animation before the angle is judged.
                        if ((hitObject.name.Contains("button_" + (currentSliderIndex + 1))) && isButtonActive())
                        {
                            animateButton();
                            // Correct: the needle stops, the button glows and is disabled, and the
                            // engine stops, so the next gauge needs a new crank click.
                            if (mySlider[currentSliderIndex].isCorrect(currentObject.transform.eulerAngles.z))
                            {
                                GameObject.Find("Main Camera").GetComponent<SoundManager>().stopFxSounds();
                                GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_Engine_start", 1, false);
                                currentObject.GetComponent<silderAnimate>().Stops();
                                button.GetComponent<animationButton>().setFinal();
                                engine.GetComponent<myAnimation>().stopAnimation();
                                button.GetComponent<animationButton>().enabled = false;

                                currentSliderIndex++;
                                // The game is finished once the index reaches 8; the finished
                                // check further down then runs on this same click.
                                if (currentSliderIndex == mySlider.Count)
                                {
                                    finished = true;
                                }
                                else
                                {
                                    // The next gauge's needle is reset to its start angle and
                                    // begins sweeping, and the button field moves to that gauge's
                                    // button so later presses and disarming target it.
                                    currentObject = GameObject.Find(mySlider[currentSliderIndex].name);
                                    currentObject.transform.eulerAngles = new Vector3(0, 0, mySlider[currentSliderIndex].initialPosition);
                                    currentObject.GetComponent<silderAnimate>().Starts();
                                    button = GameObject.Find("button_" + (currentSliderIndex + 1).ToString());
                                    button.GetComponent<animationButton>().enabled = true;
                                    engine.GetComponent<myAnimation>().stopAnimation();
                                }

                            }
                            else
                            {
                                // Wrong press: the current needle is reset and stopped, and the
                                // engine stops.
                                currentObject.transform.eulerAngles = new Vector3(0, 0, mySlider[currentSliderIndex].initialPosition);
                                GameObject.Find("Main Camera").GetComponent<SoundManager>().stopFxSounds();
                                GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_Engine_fail", 1, false);

                                currentObject.GetComponent<silderAnimate>().Stops();
                                engine.GetComponent<myAnimation>().stopAnimation();
                                // Past gauge 1, play returns one gauge. The current button is
                                // disabled and deActivated before the field is reassigned, the
                                // previous needle is reset, and its button is re-enabled. For
                                // example, failing gauge 3 sends play back to gauge 2. On gauge 1
                                // the button stays enabled, and its press animation runs out on
                                // its own.
                                if (currentSliderIndex > 0)
                                {
                                    button.GetComponent<animationButton>().enabled = false;
                                    currentSliderIndex--;
                                    currentObject = GameObject.Find(mySlider[currentSliderIndex].name);
                                    currentObject.transform.eulerAngles = new Vector3(0, 0, mySlider[currentSliderIndex].initialPosition);

                                    button.GetComponent<animationButton>().deActivate();
                                    button = GameObject.Find("button_" + (currentSliderIndex + 1).ToString());
                                    button.GetComponent<animationButton>().enabled = true;
                                }
                                // Restarts whichever needle is now current, either the same one or
                                // the previous one.
                                currentObject.GetComponent<silderAnimate>().Starts();
                            }
                        }
                    }


                }
                // This sits inside the mouse-down branch, so completion is handled on the click
                // that solved the last gauge.
                if (finished)
                {

                    callGameManagerFinishedFunctions();
                    declareFinished = true;
                }
            }
        }
    }


    /// <summary>
    /// Plays the run sound, locks all gauges through finishGame, and starts the 60-frame countdown
    /// read at the top of Update.
    /// </summary>
    public void callGameManagerFinishedFunctions()
    {
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_Engine_Run", 1, false);
        finishGame();

        callGameManagerTime = 1;
    }
    void OnGUI()
    {
        if (declareFinished)
        {
            GUISizer.BeginGUI();

            GUISizer.EndGUI();
        }
    }
}
