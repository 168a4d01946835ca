/*
 * Keeps an on-screen minimap in step with the level and camera. In levels whose name starts with
 * "C" and is not a cutscene, Update first enables the minimap's children and captures base scales
 * for the 16:9 and 4:3 view rectangles. On later frames it swaps the background to match the room
 * size, picks the view rectangle for the widescreen setting, and moves and scales that rectangle
 * from the main camera position. In other levels the children are hidden. A ratio chosen by scene
 * width, widescreen flag and screen aspect converts camera units into minimap units.
 */
using UnityEngine;
using System;


public class Minimap : MonoBehaviour
{
    public bool thisInitialised=false;

    private GameObject viewRectangle;
    private GameObject bgRectangle;
    /// <summary>
    /// Last seen widescreen flag, compared with ZoomInOut03.wideScreenEnabled to detect changes.
    /// </summary>
    private bool localWideScreen;
    private bool localFullScreen;
    private string levelName;
    /// <summary>
    /// Last seen RoomBackground x scale; 0 forces a background refresh.
    /// </summary>
    private float mapDimension;
    private bool wideScene;
    private float screenMinimapRatio;
    float zoomRatio;
    Vector3 initialScale;
    Vector3 initialScale16x9;
    Vector3 initialScale4x3;
    Vector3 initialPosition;
    Vector3 initialMinimapPozition;
    private bool active;
    GameObject go;
    GameObject MinimapScreen4x3;
    GameObject MinimapScreen16x9;
    bool screen4x3;
    /// <summary>
    /// First three characters of the screen aspect ratio, or "window" when not fullscreen.
    /// </summary>
    string resolutionRaport;
    string screenSetupDescription;
    float totalDistanceMinimap;
    // Use this for initialization
    void Start()
    {
        go = GameObject.Find("Minimap");
        MinimapScreen4x3 = GameObject.Find("MinimapScreen4x3");
        MinimapScreen16x9 = GameObject.Find("MinimapScreen16x9");
        thisInitialised = false;

        CalculateZoomRatio();
        initialMinimapPozition = GameObject.Find("Minimap").transform.position;

        thisInitialised = false;
        // Starting active means that if the level does not qualify, the first Update hides the
        // children.
        active = true;
    }


    private void StartMinimap()
    {
        // When fullscreen toggles, clearing initialScale4x3 and active makes this call reactivate
        // the minimap and recapture the scales for the new mode.
        if (localFullScreen != OpenWorldGameManager.managerFullScreen)
        {
            localFullScreen = OpenWorldGameManager.managerFullScreen;
            initialScale4x3 = new Vector3();
            active = false;
        }
        if (!active)
        {
            ActivateMinimap();
        }
        // A zero vector means the base values are not captured yet: this frame captures them, and
        // later frames take the update branch.
        if (initialPosition == new Vector3() || initialScale16x9 == new Vector3() || initialScale4x3 == new Vector3())
        {

            try
            {
                initialPosition = GameObject.Find("MinimapScreen16x9").transform.position;
                initialScale16x9 = new Vector3(0.48f, 0.2716904f, 0.00640127f);
                initialScale4x3 = GameObject.Find("MinimapScreen4x3").transform.localScale;
                Vector3 scale4x3 = GameObject.Find("MinimapScreen4x3").transform.localScale;
                scale4x3.y = 0.2716904f;
                // For example, 1920x1080 gives 1.7778, formatted "1.778", kept as "1.7"; 1280x1024
                // gives "1.2" and 1024x768 gives "1.3". InvariantCulture keeps the dot as
                // separator so the Contains checks work. If no case matches, initialScale4x3 keeps
                // the 4x3 object's own localScale.
                resolutionRaport = ((float)Screen.currentResolution.width / (float)Screen.currentResolution.height).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Substring(0, 3);
                if (OpenWorldGameManager.managerFullScreen)
                {
                    if (resolutionRaport.Contains("1.2"))
                    {
                        initialScale4x3 = new Vector3(0.32f, scale4x3.y, scale4x3.z);
                    }
                    if (resolutionRaport.Contains("1.3"))
                    {
                        initialScale4x3 = new Vector3(0.34f, scale4x3.y, scale4x3.z);
                    }
                    if (resolutionRaport.Contains("1.5"))
                    {
                        initialScale4x3 = new Vector3(0.34f, scale4x3.y, scale4x3.z);
                    }
                    if (resolutionRaport.Contains("1.6"))
                    {
                        initialScale4x3 = new Vector3(0.43f, scale4x3.y, scale4x3.z);
                    }
                    if (resolutionRaport.Contains("1.7"))
                    {
                        initialScale4x3 = new Vector3(0.48f, scale4x3.y, scale4x3.z);
                    }
                }
                else
                {
                    resolutionRaport = "window";
                    initialScale4x3 = new Vector3(0.34f, scale4x3.y, scale4x3.z);
                }
                thisInitialised = true;
            }
            catch { }
        }
        else
        {
            // Both calls before MoveViewRectangle recompute screenMinimapRatio, and
            // MoveViewRectangle uses the viewRectangle and initialScale that ChangeViewRectangle
            // sets.
            ChangeBackgroundObject();
            ChangeViewRectangle();
            MoveViewRectangle();

        }
    }
    void Update()
    {
        if (Application.loadedLevelName.StartsWith("C") && !Application.loadedLevelName.Contains("cutscene"))
        {
            StartMinimap();
        }
        else
        {
            if (active)
            {
                DeactivateMinimap();
            }
        }
    }
    void OnGUI()
    {
    }
    void DeactivateMinimap()
    {
        foreach (Transform child in go.transform)
        {
            child.renderer.enabled = false;
        }
        active = false;
    }

    void ActivateMinimap()
    {
        active = true;
        localWideScreen = ZoomInOut03.wideScreenEnabled;
        foreach (Transform child in go.transform)
        {
            if (child.name != "MinimapScreen4x3" && child.name != "MinimapScreen16x9")
            {
                child.renderer.enabled = true;
            }
            else
            {
                if (localWideScreen)
                {
                    if (child.name == "MinimapScreen16x9")
                    {
                        child.renderer.enabled = true;
                    }
                }
                else
                {
                    if (child.name == "MinimapScreen4x3")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
        }
        // Inverting the flag and zeroing mapDimension makes the next update see a change in both
        // ChangeViewRectangle and ChangeBackgroundObject, so both redo their setup.
        localWideScreen = !localWideScreen;
        mapDimension = 0;
    }

    void ChangeRectangleTexture(GameObject targetGo)
    {
        // Loads only when the manager's level name differs from the last one seen. The first call
        // after a level change records the name, so any later call in that level loads nothing,
        // whatever object it gets.
        if (levelName != GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().loadedLevelName)
        {
            levelName = GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().loadedLevelName;
            try
            {
                targetGo.renderer.material.mainTexture = (Texture2D)Resources.Load("MinimapTextures/" + levelName + "_Texture_Minimap");
            }
            catch
            {
            }
        }
    }

    void ChangeViewRectangle()
    {
        // Runs only when the widescreen setting changes: it shows the matching rectangle, hides
        // the other, and resets the scale that MoveViewRectangle scales from.
        if (localWideScreen != ZoomInOut03.wideScreenEnabled)
        {
            localWideScreen = ZoomInOut03.wideScreenEnabled;
            if (localWideScreen)
            {
                viewRectangle = MinimapScreen16x9;
                viewRectangle.renderer.enabled = true;
                MinimapScreen4x3.renderer.enabled = false;
                initialScale = initialScale16x9;
            }
            else
            {
                viewRectangle = MinimapScreen4x3;
                viewRectangle.renderer.enabled = true;
                MinimapScreen16x9.renderer.enabled = false;
                initialScale = initialScale4x3;

            }

            viewRectangle.transform.localScale = initialScale;
            CalculateScreenMinimapRatio();
        }
    }


    void ChangeBackgroundObject()
    {
        try
        {

            if (mapDimension != GameObject.Find("RoomBackground").transform.localScale.x)
            {
                mapDimension = GameObject.Find("RoomBackground").transform.localScale.x;
                // A room wider than 20 units in x counts as a wide scene and uses the wide
                // background and blur objects.
                if (mapDimension < 20)
                {
                    wideScene = false;
                    bgRectangle = GameObject.Find("MinimapBgNormal");
                    bgRectangle.renderer.enabled = true;
                    ChangeRectangleTexture(bgRectangle);

                    GameObject.Find("MinimapBlurNormal").renderer.enabled = true;
                    ChangeRectangleTexture(GameObject.Find("MinimapBlurNormal"));
                    GameObject.Find("MinimapBlurWide").renderer.enabled = false;
                    GameObject.Find("MinimapBgWide").renderer.enabled = false;
                }
                else
                {
                    wideScene = true;
                    bgRectangle = GameObject.Find("MinimapBgWide");
                    bgRectangle.renderer.enabled = true;
                    ChangeRectangleTexture(bgRectangle);

                    GameObject.Find("MinimapBlurWide").renderer.enabled = true;
                    ChangeRectangleTexture(GameObject.Find("MinimapBlurWide"));
                    GameObject.Find("MinimapBlurNormal").renderer.enabled = false;
                    GameObject.Find("MinimapBgNormal").renderer.enabled = false;
                }
                CalculateScreenMinimapRatio();
            }
        }
        catch
        {
            // Zeroing makes the next frame retry the whole refresh.
            mapDimension = 0;
            Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!! NOT GOOD");
        }
    }

    void MoveViewRectangle()
    {
        try
        {
            // For example, with a wide scene on a wide screen the ratio is 0.24/9.4 ≈ 0.0255, so
            // camera x 10 maps to about 0.255.
            float x = GameObject.Find("Main Camera").transform.position.x * screenMinimapRatio;
            float y = GameObject.Find("Main Camera").transform.position.y * screenMinimapRatio - 1.58f;

            viewRectangle.transform.localPosition = new Vector3(x, y, viewRectangle.transform.localPosition.z);

            // At camera z -30 realWidth is 0 and the scale factor 1. At z -20, realWidth is
            // 0.0095833 × 10 ≈ 0.096, and with base y 0.2717 the factor is (0.2717 - 0.096)/0.2717
            // ≈ 0.65.
            float realWidth = ((zoomRatio) * (30 + GameObject.Find("Main Camera").transform.position.z));
            float Scale = (initialScale.y - realWidth) / initialScale.y;
            viewRectangle.transform.localScale = new Vector3(initialScale.x * Scale, initialScale.y * Scale, initialScale.z);
        }
        catch { }

    }

    void CalculateScreenMinimapRatio()
    {
        screenSetupDescription = string.Empty;
        float verticalScreenDistanceBeyondView = 9.4f;
        if (wideScene)
        {
            screenSetupDescription += "wide scene ";
            if (localWideScreen)
            {
                screenSetupDescription += "wide screen ";
                verticalScreenDistanceBeyondView = 9.4f;
                totalDistanceMinimap = 0.24f;
                // The ratio is minimap distance over camera distance; for example, a normal scene
                // at 4:3 fullscreen gives 0.07/2.9 ≈ 0.024. With widescreen on, the aspect is not
                // consulted. If no aspect case matches, 9.4 is used with the previous
                // totalDistanceMinimap.
                screenMinimapRatio = totalDistanceMinimap / verticalScreenDistanceBeyondView;
            }
            else
            {
                if (OpenWorldGameManager.managerFullScreen)
                {
                    if (resolutionRaport.Contains("1.2"))
                    {
                        screenSetupDescription += "5:4 ";
                        verticalScreenDistanceBeyondView = 12;
                        totalDistanceMinimap = 0.31f;
                    }
                    if (resolutionRaport.Contains("1.3"))
                    {
                        screenSetupDescription += "4:3 ";
                        verticalScreenDistanceBeyondView = 12;
                        totalDistanceMinimap = 0.31f;
                    }
                    if (resolutionRaport.Contains("1.5"))
                    {
                        screenSetupDescription += "3:2 ";
                        verticalScreenDistanceBeyondView = 9.4f;
                        totalDistanceMinimap = 0.24f;
                    }
                    if (resolutionRaport.Contains("1.6"))
                    {
                        screenSetupDescription += "16:10 ";
                        verticalScreenDistanceBeyondView = 9.4f;
                        totalDistanceMinimap = 0.24f;
                    }
                    if (resolutionRaport.Contains("1.7"))
                    {
                        screenSetupDescription += "16:9 ";
                        verticalScreenDistanceBeyondView = 9.4f;
                        totalDistanceMinimap = 0.24f;
                    }
                }
                else
                {
                    screenSetupDescription += "4:3 window wide scene";
                    verticalScreenDistanceBeyondView = 12;
                    totalDistanceMinimap = 0.31f;
                }
                screenMinimapRatio = totalDistanceMinimap / verticalScreenDistanceBeyondView;
            }
        }
        else
        {
            screenSetupDescription += " normal scene ";
            if (localWideScreen)
            {
                screenSetupDescription += "wide screen ";
                verticalScreenDistanceBeyondView = 2.2f;
                totalDistanceMinimap = 0.055f;
                screenMinimapRatio = totalDistanceMinimap / verticalScreenDistanceBeyondView;
            }
            else
            {
                if (OpenWorldGameManager.managerFullScreen)
                {
                    if (resolutionRaport.Contains("1.2"))
                    {
                        screenSetupDescription += "5:4 ";
                        verticalScreenDistanceBeyondView = 2.9f;
                        totalDistanceMinimap = 0.075f;
                    }
                    if (resolutionRaport.Contains("1.3"))
                    {
                        screenSetupDescription += "4:3 ";
                        verticalScreenDistanceBeyondView = 2.9f;
                        totalDistanceMinimap = 0.07f;
                    }
                    if (resolutionRaport.Contains("1.5"))
                    {
                        screenSetupDescription += "3:2 ";
                        verticalScreenDistanceBeyondView = 2.2f;
                        totalDistanceMinimap = 0.05f;
                    }
                    if (resolutionRaport.Contains("1.6"))
                    {
                        screenSetupDescription += "16:10 ";
                        verticalScreenDistanceBeyondView = 2.2f;
                        totalDistanceMinimap = 0.05f;
                    }
                    if (resolutionRaport.Contains("1.7"))
                    {
                        screenSetupDescription += "16:9 ";
                        verticalScreenDistanceBeyondView = 2.2f;
                        totalDistanceMinimap = 0.055f;
                    }
                }
                else
                {
                    screenSetupDescription += "4:3 window normal scene ";
                    verticalScreenDistanceBeyondView = 2.9f;
                    totalDistanceMinimap = 0.07f;
  
                }
                screenMinimapRatio = totalDistanceMinimap / verticalScreenDistanceBeyondView;
            }
        }
    }

    void CalculateZoomRatio()
    {
        // Fixed camera-depth-to-scale factor used by MoveViewRectangle.
        zoomRatio = 0.0095833335f;
    }


    public void HideMinimap()
    {
        try
        {
            // Hiding moves the minimap 50.5 units down and 50.5 units back from its captured start
            // position.
            GameObject.Find("Minimap").transform.position = new Vector3(initialMinimapPozition.x, initialMinimapPozition.y - 50.5f, initialMinimapPozition.z + 50.5f);
        }
        catch
        {

        }
    }
    public void ShowMinimap()
    {
        try
        {
            // Showing sets the local position from the captured x and y, with z fixed at 30.
            GameObject.Find("Minimap").transform.localPosition = new Vector3(initialMinimapPozition.x, initialMinimapPozition.y, 30);
        }
        catch
        {

        }
    }
}
