/*
 * Shows a scrolling credits screen with looping music and returns to the main menu when a click
 * hits any collider. Start clears the current sounds, removes two leftover transition clones and
 * fills the list of lines. OnGUI moves the scroll offset each GUI event, and PlayCredits draws the
 * lines inside a clipped group. Update clears the game manager's start and level-loaded flags,
 * then loads the MainMenu scene.
 */
using UnityEngine;

public class DisplayCredits : MonoBehaviour
{
    public float creditsRectX;
    public float creditsRectY;
    public float creditsRectWidth;
    public float creditsRectHeight;

    /// <summary>
    /// Vertical offset of the first line. It starts at 0 and only decreases, except when
    /// PlayCredits wraps it.
    /// </summary>
    float creditsSpeed;

    string[] credits;

    public GUISkin creditsGuiSkin;

    void Start ()
    {
        GameObject.Find("Main Camera").GetComponent<SoundManager>().DestroyAllSounds();
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("CreditsMusic", true, 1f, true);

        try
        {
            Destroy(GameObject.Find("Tranzitie Frontala(Clone)"));
            Destroy(GameObject.Find("Tranzitie Laterala(Clone)"));
        }
        catch
        {
            
        }
        


        // Any Inspector values for these public fields are replaced here.
        creditsRectX = 260;
        creditsRectY = 70;
        creditsRectWidth = 500;
        creditsRectHeight = 630;

        // Each entry becomes one label row placed 25 pixels below the previous one. Empty strings
        // act as blank spacer rows.
        credits = new string[]{
            "Cyrera Development",
            "",
            "CEO",
            "John Carter",
            "",
            "Project Manager",
            "Peter Lang",
            "",
            "Lead Programmer",
            "Mark Evans",

            "Programmers",
            "Oliver James Hale",
            "Tom Becker",
            "Anna Weber",
            "",
            "Artists",
            "3D",
            "Chris Martin Doyle",
            "Sam Harlow",
            "Derek Frost",
            "Ben Walsh",
            "Henry Vale",

            "2D",
            "Leo Grant",
            "Eric Stone",
            "Ryan Lucas Moore",

            "", 
            "Sound & Music Composer",
            "Simon Reed",
            "", 
            "Sound engineer",
            "Derek Frost",
            "", 
            "Story & game design",
            "Peter Lang",
            "", 
            "Lead tester",
            "Steve Knight",
            
            "Testers",
            "Alice Brooks",
            "Amy Foster",
            "Adam Price",
            "Ethan Cole",
            "George Hill ",
            "Helen Rose Baker",
            "Ian-Arthur Wood",
            "Megan Clarke",
            "Mike Owen Shaw",
            "Olivia Hart",
            "Sean Patrick Dunn",
            "Vince Porter",
            "Zack Turner",
            "",
            "Voice over",
            "RenleLio with Sample Voice Studio"
        };
	}

    void Update()
    {
        Ray ray = GameObject.Find("MainMenuCameraUtil").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Input.GetButtonDown("Fire1"))
        {
            Debug.Log(ray);
            // Any collider under the cursor triggers the return, not a specific button.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
              Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@ NUME " + hit.collider.name);
             Debug.Log("CLICKKKKKKKKKKKKKK");

                      OpenWorldGameManager.mainMenuStartGameFlag = false;
                    GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().currentGameLevelLoaded = false;

                Application.LoadLevel("MainMenu");
                GameObject.Find("Main Camera").GetComponent<SoundManager>().StopAllSounds();
            }
        }
    }
    void PlayCredits()
    {
        GUI.BeginGroup(new Rect(creditsRectX, creditsRectY, creditsRectWidth, creditsRectHeight));
        for (int i = 0; i < credits.Length; i++)
        {
            // Line i is drawn at creditsSpeed + i * 25. Each rect is as tall as the whole group,
            // and the group clips anything outside 500 x 630.
            GUI.Label(new Rect(0, creditsSpeed+ i * 25, creditsRectWidth, creditsRectHeight), credits[i]);
        }

        // Wraps once the offset passes -1657. The list then restarts at 340, below the top of the
        // group, so it scrolls back in from lower down. From then on creditsRectY is 90 instead of
        // 70.
        if (creditsSpeed < -1657)
        {
            creditsSpeed = 340;
            creditsRectY = 90;
        }
        GUI.EndGroup();
    }

    void OnGUI()
    {
        GUISizer.BeginGUI();

        GUI.skin = creditsGuiSkin;

        // OnGUI runs once per GUI event, often several times a frame, so the scroll moves 0.3
        // pixels per event rather than at a fixed rate. The first pass from 0 to -1657 takes about
        // 5,524 events.
        creditsSpeed -= 0.3f;
        PlayCredits();

        GUISizer.EndGUI();
    }
}
