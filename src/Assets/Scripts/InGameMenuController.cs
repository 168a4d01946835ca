/*
 * Runs an in-game pause menu whose renderer children fade in when it starts, stay 15 units ahead
 * of the main camera on z, and react to the mouse through a raycast each frame. Hovering one of
 * the three named buttons swaps its texture to the "-Hover" state while the others return to
 * "-Off". A click, accepted only after fade-in, runs ClickProcessing, marks the button "-On" and
 * starts the fade-out. When alpha reaches zero the menu destroys itself. Button states are chosen
 * by texture-name suffix and loaded from Resources under InGameMenuAssets.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class InGameMenuController : MonoBehaviour
{

    public float alpha;
    private bool fadeIn;
    public bool fadeOut;
    public bool optionPannelRequiered;
    private bool goToMainMenu;
    private GameObject optionPannelInstance;
    /// <summary>
    /// Collider names of the buttons that get hover and click handling; a hit on any other collider
    /// sets all three to -Off, and no hit changes nothing.
    /// </summary>
    private string[] buttonsWithHoverEffect = new string[] { "Resume_Game_Menu", "ReturnTo_Main_Menu", "Settings_Main_Menu" };

    void Start()
    {
        alpha = 0.0f;
        fadeIn = true;
        optionPannelRequiered = false;
        goToMainMenu = false;

        try
        {
            // Removes option panels left over from an earlier Settings click; the empty catch
            // swallows any failure.
            Destroy(GameObject.Find("OptionsPanel(Clone)"));
            Destroy(GameObject.Find("OptionsPanel20(Clone)"));
        }
        catch { }//do nothing here

        // Starts fully transparent so the fade-in in Update begins from zero.
        ApplyAlpha(0.0f);
    }

    void Update()
    {
        transform.position = new Vector3(GameObject.Find("Main Camera").transform.position.x
                                        , GameObject.Find("Main Camera").transform.position.y
                                        , GameObject.Find("Main Camera").transform.position.z + 15.0f);

        if (fadeIn)
        {
            if (alpha < 1.0)
            {
                // At 1.75 per second the fade-in takes about 0.57 seconds; alpha can end slightly
                // above 1, and the click test needs it above 1.
                alpha = alpha + 1.75f * Time.deltaTime;
                ApplyAlpha(alpha);
            }
            else
            {
                fadeIn = false;
            }
        }
        if (fadeOut)
        {
            if (alpha > 0.0)
            {
                // Fades out faster, about 0.44 seconds from 1 to 0; the menu is then destroyed at
                // once when returning to the main menu, otherwise after 0.1 seconds.
                alpha = alpha - 2.25f * Time.deltaTime;
                ApplyAlpha(alpha);
            }
            else
            {
                if (goToMainMenu)
                {
                    Destroy(gameObject);
                }
                else
                {
                    Destroy(gameObject, 0.10f);
                }
            }
        }

        ///-Mouse handling-----------------------------------------------
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            for (int i = 0; i < buttonsWithHoverEffect.Length; i++)
            {
                if (hit.collider.name == buttonsWithHoverEffect[i])
                {
                    // Clicks are ignored until the fade-in has pushed alpha past 1.
                    if (Input.GetButtonDown("Fire1") && alpha > 1.0f)
                    {
                        ClickProcessing(hit.collider.gameObject);
                    }
                    else
                    {
                        string tmpName = hit.collider.gameObject.renderer.material.mainTexture.name; // name of current btn state
                        // Keeps a pressed button from being overwritten by hover; the texture name
                        // must contain a hyphen, e.g. "Resume-On" yields "-On".
                        if (tmpName.Substring(tmpName.LastIndexOf("-")) != "-On")
                        {
                            ChangeTexture(hit.collider.gameObject, "-Hover");
                        }

                    }
                }
                else
                {
                    // Every listed button other than the hit one reverts to its Off texture.
                    ChangeTexture(GameObject.Find(buttonsWithHoverEffect[i]), "-Off");
                }
            }
        }
    }//end update

    /// <summary>
    /// Each click plays the click sound, then matches the button by a substring of its name; every
    /// branch ends in fade-out and the On texture.
    /// </summary>
    void ClickProcessing(GameObject externalGameObject)
    {
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f, false);

        if (externalGameObject.name.IndexOf("Resume") != -1)
        {//if the name conteins resume work
            GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().enabled = false;
        }
        if (externalGameObject.name.IndexOf("ReturnTo") != -1)
        {
            // Returning to the main menu stops all sounds and asks OpenWorldGameManager for the
            // MainMenu level; goToMainMenu then makes the fade-out destroy the menu without delay.
            GameObject.Find("Main Camera").GetComponent<SoundManager>().DestroyAllSounds();
            GameObject.Find("Main Camera").GetComponent<ResolutionNotificationScript>().enabled = false;
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().RequestChangeLevel("MainMenu");
            goToMainMenu = true;
        }
        if (externalGameObject.name.IndexOf("Settings") != -1)
        {
            optionPannelRequiered = true;

            // Shader levels above 21 get OptionsPanel and the rest get OptionsPanel20; the two
            // tests cover every value.
            if (SystemInfo.graphicsShaderLevel > 21)
            {
                GameObject go = (GameObject)Instantiate(Resources.Load("OptionsPanel"));
            }
            else if (SystemInfo.graphicsShaderLevel < 22)
            {
                GameObject go = (GameObject)Instantiate(Resources.Load("OptionsPanel20"));
            }
        }
        fadeOut = true;
        ChangeTexture(externalGameObject, "-On");
    }//end mouse processing

    void ChangeTexture(GameObject externalGameObject, string state)
    {

        string btnName = externalGameObject.renderer.material.mainTexture.name; // name of current btn state

        int lenght1 = btnName.LastIndexOf("-"); // lenght of name of current status
        // Example: "Settings-Off" with state "-Hover" becomes "Settings-Hover", loaded from
        // Resources/InGameMenuAssets. No load happens when the button is already in that state.
        string newTextureName = btnName.Substring(0, lenght1) + state;
        if (btnName != newTextureName)
        {
            Texture2D tmpTexture = (Texture2D)Resources.Load("InGameMenuAssets/" + newTextureName);
            externalGameObject.renderer.material.SetTexture("_MainTex", tmpTexture);
        }
    }

    void ApplyAlpha(float alpha)
    {
        // Walks only direct children, each of which needs a renderer, and sets just the alpha of
        // its material colour.
        foreach (Transform child in transform)
        {
            Color tmp = child.renderer.material.color;
            tmp.a = alpha;
            child.renderer.material.color = tmp;
        }
    }
}
