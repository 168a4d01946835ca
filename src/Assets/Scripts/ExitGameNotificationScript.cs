/*
 * Drives a yes/no popup, mainly used to confirm quitting. Clicking the main-menu exit button, or
 * calling OptionsPanelNotification, instantiates the popup prefab and starts a fade-in. Each
 * frame, Update raycasts under the cursor to swap the hover, pressed and off textures on the Yes
 * and No buttons. Yes quits when the shown message is the exit question, and otherwise opens an
 * options panel and fades the popup out. No always fades out, and the end of the fade-out destroys
 * the popup. Both fades share one frame counter and one color applied to all five popup parts.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExitGameNotificationScript : MonoBehaviour
{
    List<GameObject> ExitGameNotificationArray;
    public string exitGameNotificationText;

    Color exitGameNotificationAlpha;

    bool fadeIn;
    bool fadeOut;

    /// <summary>
    /// Counts frames. A fade step runs only when the counter exceeds 2 and then resets it, so alpha
    /// changes every third frame.
    /// </summary>
    int timer;

    string notificationMessage;

    void Start()
    {
        ExitGameNotificationArray = new List<GameObject>();
        exitGameNotificationText = "Are you sure you want to exit?";
        fadeIn = false;
        fadeOut = false;
    }

    void OnPopulateArray()
    {
    }

    void Update()
    {
        timer++;

        if (fadeIn)
        {
            OnFadeIn();
        }

        if (fadeOut)
        {
            OnFadeOut();
        }

        RaycastHit hit;
        Ray ray;

        // Uses the main menu's camera in MainMenu scenes and the main camera everywhere else.
        if (Application.loadedLevelName.Contains("MainMenu"))
        {
           ray = GameObject.Find("MainMenuCameraUtil").camera.ScreenPointToRay(Input.mousePosition);
        }
        else
        {
            ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
        }

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.transform.gameObject.name.Contains("Button_MM_Exit"))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // The exit button opens the popup with the default quit question.
                    OptionsPanelNotification("Are you sure you want to exit?");    
                }
            }

            if (hit.transform.gameObject.name.Contains("Exit_Game_Yes"))
            {
                // The hover texture is reapplied every frame the ray stays on Yes. The else branch
                // restores the off texture once the ray leaves, but only on frames where the ray
                // hits some collider.
                GameObject.Find("Exit_Game_Yes").renderer.material.mainTexture = Resources.Load("__0006_Profile-text-imput-Apply-Hover") as Texture2D;

                if (Input.GetMouseButtonDown(0))
                {
                    GameObject.Find("Exit_Game_Yes").renderer.material.mainTexture = Resources.Load("__0007_Profile-text-imput-Apply-On") as Texture2D;
                    GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("button_CLICK", 1f);

                    // The exact message string decides what Yes does: the quit text exits, and any
                    // other message opens an options panel.
                    if (notificationMessage == "Are you sure you want to exit?")
                    {
                        Application.Quit();
                    }
                    else
                    {
                        // A shader level above 21 loads OptionsPanel; lower levels load
                        // OptionsPanel20.
                        if (SystemInfo.graphicsShaderLevel > 21)
                        {
                            GameObject options = Instantiate(Resources.Load("OptionsPanel")) as GameObject;
                        }
                        else
                        {
                            GameObject options = Instantiate(Resources.Load("OptionsPanel20")) as GameObject;
                        }

                        fadeOut = true;
                        // Disabling the Yes collider stops further clicks from spawning more
                        // panels while the popup fades.
                        GameObject.Find("Exit_Game_Yes").collider.enabled = false;
                    }

                    // This click sound plays on every Yes click, after the one played above.
                    GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f);
                    
                }
            }
            else
            {
                if (GameObject.Find("Exit_Game_Yes") != null)
                {
                    GameObject.Find("Exit_Game_Yes").renderer.material.mainTexture = Resources.Load("__0005_Profile-text-imput-Apply-Off") as Texture2D;
                }
            }


            if (hit.transform.gameObject.name.Contains("Exit_Game_No"))
            {
                GameObject.Find("Exit_Game_No").renderer.material.mainTexture = Resources.Load("__0003_Profile-text-imput-X-Hover") as Texture2D;

                if (Input.GetMouseButtonDown(0))
                {
                    GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f);
                    GameObject.Find("Exit_Game_No").renderer.material.mainTexture = Resources.Load("__0004_Profile-text-imput-X-On") as Texture2D;

                    fadeOut = true;
                }
            }
            else
            {
                if (GameObject.Find("Exit_Game_No") != null)
                {
                    GameObject.Find("Exit_Game_No").renderer.material.mainTexture = Resources.Load("__0002_Profile-text-imput-X-Off") as Texture2D;
                }
            }
        }
    }

    void OnFadeIn()
    {
        if (timer > 2)
        {
            // Starting from 0, four steps give 0.3, 0.6, 0.9 and 1.2. Only when the value exceeds
            // 1, about 12 frames in, does Yes become clickable.
            exitGameNotificationAlpha.a += 0.3f;
            OnApplyAlpha();
            timer = 0;
        }

        if (exitGameNotificationAlpha.a > 1)
        {
            GameObject.Find("Exit_Game_Yes").collider.enabled = true;
            fadeIn = false;
        }
    }

    void OnFadeOut()
    {
        if (timer > 2)
        {
            exitGameNotificationAlpha.a -= 0.3f;
            OnApplyAlpha();
            timer = 0;
        }

        // Starting from the fade-in's 1.2, four steps bring alpha near 0, below the 0.1 threshold.
        // The whole popup, found by its clone name, is then destroyed.
        if (exitGameNotificationAlpha.a < 0.1f)
        {
            Destroy(GameObject.Find("Exit_Game_Notification_Menu(Clone)"));
            fadeOut = false;
        }
    }

    public void OptionsPanelNotification(string opn = "Are you sure you want to exit?")
    {
        notificationMessage = opn;
        // Unity names this instance Exit_Game_Notification_Menu(Clone), which is the name
        // OnFadeOut destroys.
        GameObject ExitGameNotification = Instantiate(Resources.Load("Exit_Game_Notification_Menu")) as GameObject;

        // The fade starts only if the popup's text object is found. Otherwise the popup keeps its
        // prefab colors.
        if (GameObject.Find("Exit_Game_Notification_Text_Message") != null)
        {
            // The base color comes from the notification's material, so after each fade step all
            // five parts share its RGB as well as its alpha. The zero alpha is not applied until
            // the first step, which has already added 0.3.
            exitGameNotificationAlpha = GameObject.Find("Exit_Game_Notification").renderer.material.color;
            exitGameNotificationAlpha.a = 0;

            GameObject.Find("Exit_Game_Notification_Text_Message").GetComponent<TextMesh>().text = opn;

            fadeIn = true;
        }
    }

    void OnApplyAlpha()
    {
        // All five popup parts must exist, since each is found by name and given the same color
        // value.
        GameObject.Find("Exit_Game_No").renderer.material.color = exitGameNotificationAlpha;
        GameObject.Find("Exit_Game_Notification").renderer.material.color = exitGameNotificationAlpha;
        GameObject.Find("Exit_Game_Notification_Text_Message").renderer.material.color = exitGameNotificationAlpha;
        GameObject.Find("Exit_Game_Transparent_Background").renderer.material.color = exitGameNotificationAlpha;
        GameObject.Find("Exit_Game_Yes").renderer.material.color = exitGameNotificationAlpha;
    }

}
