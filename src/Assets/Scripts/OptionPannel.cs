/*
 * Runs an options panel that follows the main camera, fades in, and lets the mouse drag four value
 * sliders and a three-step quality slider and toggle three checkboxes, found by raycasts against
 * child colliders named in buttonsWithHoverEffect. Start copies the current settings from
 * OpenWorldGameManager and SoundManager into working fields and into a snapshot used by Cancel,
 * then places handles and checkbox textures to match. While a slider is dragged, its 0..1 value is
 * pushed to the managers every frame. Apply pushes everything, saves through InstantiateXML_Logic
 * and fades out; Cancel restores the snapshot first, and the panel destroys itself when the
 * fade-out reaches zero.
 */
using UnityEngine;

public class OptionPannel : MonoBehaviour
{
    public static bool optionPannelOnStage;

    /// <summary>
    /// Working copies the panel edits; value sliders hold 0..1 taken from handle position, and
    /// quality holds 0, 3 or 5 once SnapSlider has run.
    /// </summary>
    float localGamaCorrection;
    float localContrastCorrection;
    float localFxVolume;
    float localSoundVolume;
    string localLanguageSetting;
    bool hardCursor;

    /// <summary>
    /// Snapshot taken in Start; CancelChanges copies these back into the working fields.
    /// </summary>
    float oldGamaCorrection;
    float oldContrastCorrection;
    float oldFxVolume;
    float oldSoundVolume;
    string oldLanguageSetting;
    bool oldHardCursor;

    GameObject dragableObj;
    bool startDrag;
    public bool fullScreen;
    bool wide;

    bool oldFullScreen;
    bool oldWide;

    /// <summary>
    /// Collider names compared with each raycast hit; an entry's index here is also its index into
    /// state.
    /// </summary>
    string[] buttonsWithHoverEffect = new string[] { "Slider_Contrast", "Slider_FX", "Slider_Gama", "Slider_Volume", "Check_Aspect", "Check_Cursor", "Check_FullScreen", "Apply", "Cancel" , "Settings"};
    /// <summary>
    /// Hover lock per entry: a checkbox gets 1 when clicked, so the hover texture stays off until
    /// the pointer leaves and it is reset to 0; other entries stay 0.
    /// </summary>
    int[] state;

    /// <summary>
    /// Ends of the handle track as offsets from the panel; Start adds the panel's x, and nothing
    /// later changes them.
    /// </summary>
    float leftSliderPoz = -0.47f;
    float rightSliderPoz = 0.58f;

    /// <summary>
    /// Right end minus left end, 1.05 world units with these offsets.
    /// </summary>
    float sliderLength;

    /// <summary>
    /// Opacity written to every child material; PauseGame reads it to tell when the panel is fully
    /// shown.
    /// </summary>
    public float alpha;
    bool fadeIn;
    bool fadeOut;

    float localQualitySettings;
    float oldQualitySettings;

    /// <summary>
    /// Set by SnapSlider; while true, Update ignores the mouse and applies the chosen quality level
    /// until delayTime has passed.
    /// </summary>
    bool waitBeforeQualityChanges;
    float currentTime;
    float delayTime;
    string language;


    /// <summary>
    /// Set when Apply or Cancel is clicked; PauseGame reads and clears it.
    /// </summary>
    public bool closeOptionPannelRequested;

    float leftAdjustment = -0.95f;
    float rightAdjustment = 0.5f;

    void Start()
    {
        // Places the panel in front of the camera at the same x and y; Update re-centres it every
        // frame.
        transform.position = new Vector3(GameObject.Find("Main Camera").transform.position.x, GameObject.Find("Main Camera").transform.position.y, GameObject.Find("Main Camera").transform.position.z + 23f );

        // Turns the track offsets into world x, so handle positions can be compared with them
        // directly.
        leftSliderPoz += gameObject.transform.position.x;
        rightSliderPoz += gameObject.transform.position.x;

        // Each chained assignment fills both the working value and the Cancel snapshot from the
        // same source.
        oldFullScreen = fullScreen = OpenWorldGameManager.managerFullScreen;
        oldWide = wide = OpenWorldGameManager.managerWideScreen;
        oldHardCursor = hardCursor = OpenWorldGameManager.managerCursor;
        
        oldQualitySettings = localQualitySettings = OpenWorldGameManager.managerQualitySettings;
        
        oldGamaCorrection = localGamaCorrection = OpenWorldGameManager.managerGamaCorrection;
        oldContrastCorrection = localContrastCorrection = OpenWorldGameManager.managerContrastCorrection;
        oldLanguageSetting = localLanguageSetting = OpenWorldGameManager.managerLanguageSetting;
        
        oldFxVolume = localFxVolume = SoundManager.managerFxVolume;
        oldSoundVolume = localSoundVolume = SoundManager.managerSoundVolume;




        alpha = 0.0f;
        fadeIn = true;
        // Much shorter than a normal frame's deltaTime, so the quality wait usually ends one frame
        // after it starts.
        delayTime = 0.00003f;
        ApplyAlpha(alpha);

        // Must be set before InitiateSliders, which maps the stored values to positions with it.
        sliderLength = rightSliderPoz - leftSliderPoz;
        state = new int[buttonsWithHoverEffect.Length];

        for (int i = 0; i < buttonsWithHoverEffect.Length; i++)
        {
            state[i] = 0;
        }

        startDrag = false;

        currentTime = 0;

        // Refreshes the checkbox textures to match the loaded flags before the first frame.
        ChangeHardCursor();
        ChangeAspectRatio();
        ChangeFullScreen();

        InitiateSliders();

        closeOptionPannelRequested = false;
    }

    /// <summary>
    /// Writes the alpha into the material colour of every direct child, so each child needs a
    /// renderer.
    /// </summary>
    void ApplyAlpha(float alpha)
    {
        foreach (Transform child in transform)
        {
            Color newColor = child.renderer.material.color;
            newColor.a = alpha;
            child.renderer.material.color = newColor;
        }
    }
    void Update()
    {
        // Keeps the panel 19 units in front of the camera as the camera moves.
        transform.position = new Vector3(GameObject.Find("Main Camera").transform.position.x, GameObject.Find("Main Camera").transform.position.y, GameObject.Find("Main Camera").transform.position.z + 19f);

        // daca trebuie pornit fadering-ul
        if (fadeIn)
        {
            if (alpha < 1.0f)
            {
                // Rising at 1.75 per second, alpha goes from 0 to 1 in about 0.57 seconds, and
                // fadeIn stops on the first frame it is at or above 1.
                alpha += 1.75f * Time.deltaTime;
                ApplyAlpha(alpha);
            }
            else
            {
                fadeIn = false;
            }
        }
        if (fadeOut)
        {
            if (alpha > 0.0f)
            {
                // At 2.25 per second, fading from 1 takes about 0.44 seconds; the panel is
                // destroyed on the first frame alpha is at or below zero.
                alpha -= 2.25f * Time.deltaTime;
                ApplyAlpha(alpha);
            }
            else
            {
                Destroy(gameObject);
            }
        }


        if (!waitBeforeQualityChanges)
        {
            // extragem un raycast de tip ray
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //verificam daca se trage ce am tras in colider sau nu	
            if (!startDrag)
            {
                // Hover and click handling only runs when the ray hits some collider; if it hits
                // nothing, every control keeps its last texture.
                if (Physics.Raycast(ray, out hit))
                {

                    for (int i = 0; i < buttonsWithHoverEffect.Length; i++)
                    {
                        // Every listed control is visited: the one under the pointer gets click or
                        // hover handling, and all the others go back to idle.
                        if (hit.collider.name == buttonsWithHoverEffect[i])
                        {
                            // Clicks count only while alpha is above 1, so none register during
                            // the fade-in.
                            if ((Input.GetButtonDown("Fire1")) && (alpha > 1f))
                            {
                                if (buttonsWithHoverEffect[i] == "Check_Cursor" || buttonsWithHoverEffect[i] == "Check_Aspect" || buttonsWithHoverEffect[i] == "Check_FullScreen")
                                {
                                    // Locks out the hover texture so the checkbox's new On or Off
                                    // texture stays visible until the pointer leaves.
                                    state[i] = 1;
                                }
                                ClickProcessing(hit.collider.gameObject);
                            }
                            else
                            {
                                if ((buttonsWithHoverEffect[i] == "Check_Cursor") || (buttonsWithHoverEffect[i] == "Check_Aspect") || (buttonsWithHoverEffect[i] == "Check_FullScreen"))
                                {
                                    string texName = hit.collider.gameObject.renderer.material.mainTexture.name;

                                    // The substring from the last dash is the state suffix, so a
                                    // name ending in "-On" yields "-On"; a ticked box keeps its On
                                    // texture instead of showing hover.
                                    if ((texName.Substring(texName.LastIndexOf("-"))) != "-On")
                                    {
                                        if (state[i] == 0)
                                        {
                                            ChangeTexture(hit.collider.gameObject, "-Hover");
                                        }
                                    }
                                }
                                else
                                {
                                    if (state[i] == 0)
                                    {
                                        ChangeTexture(hit.collider.gameObject, "-Hover");
                                    }
                                }
                            }
                        }
                        else
                        {
                            if ((buttonsWithHoverEffect[i] == "Check_Cursor") || (buttonsWithHoverEffect[i] == "Check_Aspect") || (buttonsWithHoverEffect[i] == "Check_FullScreen"))
                            {
                                // A checkbox not under the pointer goes back to the texture for
                                // its current flag and loses its hover lock.
                                changeToIdleState(buttonsWithHoverEffect[i]);
                                state[i] = 0;
                            }
                            else
                            {
                                // Buttons and sliders not under the pointer fall back to Off,
                                // which also replaces the On texture a slider got when clicked.
                                ChangeTexture(GameObject.Find(buttonsWithHoverEffect[i]), "-Off");
                            }
                        }
                    }
                }
            }
            else if (Input.GetButton("Fire1"))
            {
                // While the button is still held after a slider click, the handle follows the
                // mouse and the values are pushed to the managers live.
                StartDrag(dragableObj);
                UpdateSliders();
            }
            else
            {
                startDrag = false;

                transform.FindChild("Settings").GetComponent<BoxCollider>().enabled = false;
                transform.FindChild("Slider_Contrast").GetComponent<BoxCollider>().enabled = false;
                transform.FindChild("Slider_FX").GetComponent<BoxCollider>().enabled = false;
                transform.FindChild("Slider_Gama").GetComponent<BoxCollider>().enabled = false;
                transform.FindChild("Slider_Volume").GetComponent<BoxCollider>().enabled = false;

                transform.FindChild("Settings").GetComponent<BoxCollider>().enabled = true;
                transform.FindChild("Slider_Contrast").GetComponent<BoxCollider>().enabled = true;
                transform.FindChild("Slider_FX").GetComponent<BoxCollider>().enabled = true;
                transform.FindChild("Slider_Gama").GetComponent<BoxCollider>().enabled = true;
                transform.FindChild("Slider_Volume").GetComponent<BoxCollider>().enabled = true;

                // Only the quality slider snaps to a step; value sliders stay where they were
                // released.
                if (dragableObj.name == "Settings")
                {
                    SnapSlider(dragableObj);
                }
            }
        }
        else
        {
            // Applies the level SnapSlider chose; Convert.ToInt32 rounds the float, which is
            // already 0, 3 or 5.
            if (QualitySettings.GetQualityLevel() != localQualitySettings)
            {
                QualitySettings.SetQualityLevel(System.Convert.ToInt32(localQualitySettings), true);
            }

            if (currentTime < delayTime)
            {
                currentTime += Time.deltaTime;
            }
            else
            {
                waitBeforeQualityChanges = false;
            }
        }
    }

    /// <summary>
    /// Reverses InitiateSliders: value = (handle x − left) / length, so with the panel at x 0 a
    /// handle at 0.3175 gives (0.3175 + 0.47) / 1.05 = 0.75. Because StartDrag clamps the handles,
    /// results stay within 0..1.
    /// </summary>
    void UpdateSliders()
    {
        localGamaCorrection = (GameObject.Find("Slider_Gama").transform.position.x - leftSliderPoz) / sliderLength;
        localContrastCorrection = (GameObject.Find("Slider_Contrast").transform.position.x - leftSliderPoz) / sliderLength;
        localFxVolume = (GameObject.Find("Slider_FX").transform.position.x - leftSliderPoz) / sliderLength;
        localSoundVolume = (GameObject.Find("Slider_Volume").transform.position.x - leftSliderPoz) / sliderLength;

        CustomUpdateManagers();
    }

    /// <summary>
    /// Places each value handle at left + value × length; with the panel at x 0, a value of 0.5
    /// gives 0.5 × 1.05 − 0.47 = 0.055, the track centre. Quality 0 and 5 go to the ends, and every
    /// other level goes to the centre.
    /// </summary>
    void InitiateSliders()
    {
        float xCoord;
        Vector3 newPoz;

        GameObject obj = GameObject.Find("Slider_Gama");
        xCoord = sliderLength * localGamaCorrection + leftSliderPoz;
        newPoz = new Vector3(xCoord, obj.transform.position.y, obj.transform.position.z);
        obj.transform.position = newPoz;

        obj = GameObject.Find("Slider_Contrast");
        xCoord = sliderLength * localContrastCorrection + leftSliderPoz;
        newPoz = new Vector3(xCoord, obj.transform.position.y, obj.transform.position.z);
        obj.transform.position = newPoz;

        obj = GameObject.Find("Slider_Volume");
        xCoord = sliderLength * localSoundVolume + leftSliderPoz;
        newPoz = new Vector3(xCoord, obj.transform.position.y, obj.transform.position.z);
        obj.transform.position = newPoz;

        obj = GameObject.Find("Slider_FX");
        xCoord = sliderLength * localFxVolume + leftSliderPoz;
        newPoz = new Vector3(xCoord, obj.transform.position.y, obj.transform.position.z);
        obj.transform.position = newPoz;

        obj = GameObject.Find("Settings");
        if (localQualitySettings == 0)
        {
            xCoord = leftSliderPoz;
        }
        else if (localQualitySettings == 5)
        {
            xCoord = rightSliderPoz;
        }
        else
        {
            xCoord = leftSliderPoz + sliderLength / 2;
        }
        newPoz = new Vector3(xCoord, obj.transform.position.y, obj.transform.position.z);
        obj.transform.position = newPoz;
    }

    /// <summary>
    /// Picks a step from the handle's x using midpoints between the ends and the centre. With the
    /// panel at x 0 the centre is 0.055 and the cut points are −0.2075 and 0.3175, so x 0.1 gives
    /// the centre and quality 3, x 0.4 gives the right end and 5, and x −0.3 gives the left end and
    /// 0.
    /// </summary>
    void SnapSlider(GameObject go)
    {
        float finalPoziton = leftSliderPoz;
        localQualitySettings = 0;

        if (go.transform.position.x > (leftSliderPoz + (leftSliderPoz + rightSliderPoz) / 2) / 2)
        {
            if (go.transform.position.x < (rightSliderPoz + (leftSliderPoz + rightSliderPoz) / 2) / 2)
            {

                finalPoziton = (leftSliderPoz + rightSliderPoz) / 2;
                localQualitySettings = 3;
            }
        }
        if (go.transform.position.x > (rightSliderPoz + (leftSliderPoz + rightSliderPoz) / 2) / 2)
        {
            finalPoziton = rightSliderPoz;
            localQualitySettings = 5;
        }

        Vector3 newPoz = new Vector3(finalPoziton, go.transform.position.y, go.transform.position.z);
        go.transform.position = newPoz;

        // Starts the wait in Update that applies the new quality level before mouse input resumes.
        waitBeforeQualityChanges = true;
        currentTime = 0;
    }

    /// <summary>
    /// Called when the pointer is off a checkbox; redraws its On or Off texture from the current
    /// flag.
    /// </summary>
    void changeToIdleState(string objName)
    {
        if (objName == "Check_Cursor")
        {
            ChangeHardCursor();
        }
        if (objName == "Check_Aspect")
        {
            ChangeAspectRatio();
        }
        if (objName == "Check_FullScreen")
        {
            ChangeFullScreen();
        }
    }

    void ClickProcessing(GameObject go)
    {
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);

        // Any control whose name contains "Slider" starts a drag and shows its pressed texture,
        // and so does Settings, the quality slider.
        if (go.name.IndexOf("Slider") != -1)
        {
            dragableObj = go;
            startDrag = true;

            ChangeTexture(go, "-On");
        }

        if (go.name == "Settings")
        {
            dragableObj = go;
            startDrag = true;

            ChangeTexture(go, "-On");
        }

        if (go.name == "Arrow_Left")
        {
            Debug.Log("arrow left clicked");
        }
        if (go.name == "Arrow_Right")
        {
            Debug.Log("arrow right clicked");
        }
        // The aspect box toggles only while the manager reports full screen; otherwise the click
        // just plays the sound.
        if ((go.name == "Check_Aspect") && OpenWorldGameManager.managerFullScreen)
        {
            wide = !wide;
            ChangeAspectRatio();
        }
        if (go.name == "Check_Cursor")
        {
            hardCursor = !hardCursor;
            ChangeHardCursor();
        }
        if ((go.name == "Check_FullScreen"))
        {
            fullScreen = !fullScreen;
            ChangeFullScreen();
        }
        // Cancel restores the snapshot and begins the fade-out, and PauseGame sees the flag.
        if (go.name == "Cancel")
        {
            closeOptionPannelRequested = true;
            CancelChanges();
        }
        if (go.name == "Apply")
        {
            closeOptionPannelRequested = true;
            // Apply clears the zoom flags on HorizontalGUIObjectTextList if they are set, then
            // saves and fades out.
            if (HorizontalGUIObjectTextList.zoomedIn)
            {
                HorizontalGUIObjectTextList.zoomedIn = false;
                HorizontalGUIObjectTextList.lastObjectAnimation = false;
            }
            SaveData();
        }
    }

    void ChangeHardCursor()
    {
        GameObject obj = GameObject.Find("Check_Cursor");
        if (hardCursor)
        {
            ChangeTexture(obj, "-On");
        }
        else
        {
            ChangeTexture(obj, "-Off");
        }
    }

    void ChangeFullScreen()
    {
        GameObject obj = GameObject.Find("Check_FullScreen");
        // If the display is 1024 wide or less, or 768 high or less, the full-screen box texture is
        // left as it was.
        if ((Screen.currentResolution.width > 1024) && (Screen.currentResolution.height > 768))
        {
            if (fullScreen)
            {
                ChangeTexture(obj, "-On");
            }
            else
            {
                ChangeTexture(obj, "-Off");
            }
        }
    }

    void ChangeAspectRatio()
    {
        GameObject obj = GameObject.Find("Check_Aspect");
        if (wide)
        {
            ChangeTexture(obj, "-On");
        }
        else
        {
            ChangeTexture(obj, "-Off");
        }
    }

    /// <summary>
    /// Replaces the suffix after the last dash in the current texture name, so "Apply-Off" with
    /// "-Hover" becomes "Apply-Hover", loaded from Resources under OptionsPanel. The name must
    /// contain a dash, and nothing is loaded when the name would not change.
    /// </summary>
    void ChangeTexture(GameObject go, string state)
    {
        string texName = go.renderer.material.mainTexture.name;
        int LastIndex = texName.LastIndexOf("-");
        string newTexName = texName.Substring(0, LastIndex) + state;
        if (texName != newTexName)
        {

            Texture2D newTexture = (Texture2D)Resources.Load("OptionsPanel/" + newTexName);
            go.renderer.material.SetTexture("_MainTex", newTexture);
        }
    }

    void StartDrag(GameObject go)
    {
        // Mouse x converted to world x at the handle's distance from the camera, then shifted
        // right by 0.1.
        float horizontalPoz = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.x, go.transform.position.z - Camera.main.transform.position.z)).x;
        horizontalPoz += 0.1f;

        // Clamps the handle to the track, which keeps UpdateSliders' values within 0..1.
        if (horizontalPoz < leftSliderPoz)
        {
            horizontalPoz = leftSliderPoz;
        }
        if (horizontalPoz > rightSliderPoz)
        {
            horizontalPoz = rightSliderPoz;
        }

        // Within 0.1 of the track centre the handle snaps to it; with the panel at x 0 the centre
        // is 0.055, so 0.1 snaps and 0.2 does not.
        if ((horizontalPoz < (leftSliderPoz + sliderLength / 2 + 0.1f)) && (horizontalPoz > (leftSliderPoz + sliderLength / 2 - 0.1f)))
        {
            horizontalPoz = leftSliderPoz + sliderLength / 2;
        }
        Vector3 newPoz = new Vector3(horizontalPoz, go.transform.position.y, go.transform.position.z);
        go.transform.position = newPoz;
    }

    /// <summary>
    /// Pushes every working value to the managers, stores them, and starts the fade-out that
    /// destroys the panel.
    /// </summary>
    void SaveData()
    {
        UpdateManagers();
        SaveDataToXML();
        fadeOut = true;
    }

    void SaveDataToXML()
    {
        // When the display is at most 1024 by 768 in both dimensions, full screen is stored as
        // true whatever the checkbox says.
        if ((Screen.currentResolution.width <= 1024) && (Screen.currentResolution.height <= 768))
        {
            InstantiateXML_Logic.SaveAplicationStoredValues(localFxVolume, localSoundVolume, localGamaCorrection, localContrastCorrection, localQualitySettings, localLanguageSetting, hardCursor, wide, true);
        }
        else
        {
            InstantiateXML_Logic.SaveAplicationStoredValues(localFxVolume, localSoundVolume, localGamaCorrection, localContrastCorrection, localQualitySettings, localLanguageSetting, hardCursor, wide, fullScreen);
        }
    }

    void CancelChanges()
    {
        localGamaCorrection = oldGamaCorrection;
        localContrastCorrection = oldContrastCorrection;
        localFxVolume = oldFxVolume;
        localSoundVolume = oldSoundVolume;
        localQualitySettings = oldQualitySettings;

        // Reverts any quality level that was applied while the panel was open.
        if (QualitySettings.GetQualityLevel() != oldQualitySettings)
        {
            QualitySettings.SetQualityLevel(System.Convert.ToInt32(oldQualitySettings), true);
        }
        if (fullScreen != oldFullScreen)
        {
            fullScreen = oldFullScreen;
            ChangeFullScreen();
        }
        if (hardCursor != oldHardCursor)
        {
            hardCursor = oldHardCursor;
            ChangeHardCursor();
        }
        if (wide != oldWide)
        {
            wide = oldWide;
            ChangeAspectRatio();
        }

        // Pushes the restored values, undoing changes that dragging already sent to the managers.
        UpdateManagers();

        fadeOut = true;
    }

    /// <summary>
    /// Full push used by Apply and Cancel; it also covers aspect and, when both screen dimensions
    /// exceed 1024 by 768, full screen.
    /// </summary>
    void UpdateManagers()
    {

        OpenWorldGameManager.managerGamaCorrection = localGamaCorrection;
        OpenWorldGameManager.managerContrastCorrection = localContrastCorrection;
        OpenWorldGameManager.managerQualitySettings = localQualitySettings;
        OpenWorldGameManager.managerLanguageSetting = localLanguageSetting;
        OpenWorldGameManager.managerCursor = hardCursor;
        OpenWorldGameManager.managerWideScreen = wide;
        if ((Screen.currentResolution.width > 1024) && (Screen.currentResolution.height > 768))
        {
            OpenWorldGameManager.managerFullScreen = fullScreen;
            SplashScreenDetectAndSetFullScreen.fullScreen = fullScreen;

        }

        SoundManager.managerFxVolume = localFxVolume;
        SoundManager.managerSoundVolume = localSoundVolume;
    }

    /// <summary>
    /// Lighter push run every frame during a drag, so the managers see the slider values while they
    /// change; aspect and full screen are left to UpdateManagers.
    /// </summary>
    void CustomUpdateManagers()
    {
        OpenWorldGameManager.managerGamaCorrection = localGamaCorrection;
        OpenWorldGameManager.managerContrastCorrection = localContrastCorrection;
        OpenWorldGameManager.managerQualitySettings = localQualitySettings;
        OpenWorldGameManager.managerLanguageSetting = localLanguageSetting;
        OpenWorldGameManager.managerCursor = hardCursor;
        SoundManager.managerFxVolume = localFxVolume;
        SoundManager.managerSoundVolume = localSoundVolume;
    }
}
