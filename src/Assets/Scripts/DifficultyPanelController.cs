/*
 * Runs a difficulty picker panel that fades in, lets the player choose Easy, Medium or Hard by
 * clicking child buttons, and then fades out and destroys itself. Start hides the panel and
 * highlights the Medium choice. Update ignores clicks until the fade-in completes, then handles
 * each button and drives both alpha ramps through ApplyAlpha. The selected button is shown by
 * swapping its texture between "-active" and "-inactive" variants through ChangeTexture. Apply
 * saves the choice and starts the game, while Cancel only fades out.
 */
using UnityEngine;

public class DifficultyPanelController : MonoBehaviour
{
    bool fadeIn;
    bool fadeOut;

    float alpha;

    /// <summary>
    /// Holds a Difficulty enum value cast to int, which is the form SaveChanges writes to the
    /// current user.
    /// </summary>
    int gameDifficulty;
    void Start ()
    {
        // The children and the panel start fully transparent, so nothing shows until the fade-in
        // raises alpha.
        ApplyAlpha(0);

        alpha = 0;
        fadeIn = true;
        fadeOut = false;

        gameDifficulty = (int)Difficulty.Medium;
        SetDefaultSelection();
    }

    void Update ()
    {
        if (!fadeIn)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                // Clicks count only at full opacity and while no fade-out is running, so a second
                // click on Apply or Cancel during the fade-out is ignored. The outer !fadeIn check
                // already blocks input during the fade-in.
                if (Input.GetButtonDown("Fire1") && alpha == 1 && !fadeOut)
                {
                    if (hit.collider.name.ToString() == "DifficultyApply")
                    {
                         GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f);

                        fadeOut = true;
                        SaveChanges();
                    }

                    if (hit.collider.name.ToString() == "DifficultyEasy")
                    {
                         GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f);

                        gameDifficulty = (int)Difficulty.Easy;
                        // Any highlighted child reverts to inactive before the clicked button is
                        // highlighted.
                        MakeAllTexturesInctive();
                        ChangeTexture(hit.collider.gameObject, "-active");
                    }

                    if (hit.collider.name.ToString() == "DifficultyMedium")
                    {
                         GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f);

                        gameDifficulty = (int)Difficulty.Medium;
                        MakeAllTexturesInctive();
                    
                        ChangeTexture(hit.collider.gameObject, "-active");
                    }

                    if (hit.collider.name.ToString() == "DifficultyHard")
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f);

                        gameDifficulty = (int)Difficulty.Hard;
                        MakeAllTexturesInctive();

                        ChangeTexture(hit.collider.gameObject, "-active");
                    }

                    if (hit.collider.name.ToString() == "DifficultyCancel")
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1.0f);

                        // Cancel clears scrollNeeded on the main camera's interaction component
                        // and fades out without saving the choice.
                        GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().scrollNeeded = false;

                        fadeOut = true;
                    }
                }
            }
        }

        if (fadeIn)
        {
            if (alpha < 1)
            {
                // The fade-in takes about 0.57 s (1 / 1.75). At 60 fps each frame adds about
                // 0.029.
                alpha += 1.75f * Time.deltaTime;
                ApplyAlpha(alpha);
            }
            else
            {
                // Alpha is snapped to exactly 1 because the click check compares alpha == 1. The
                // materials keep the small overshoot from the last step.
                alpha = 1;
                fadeIn = false;
            }
        }

        if (fadeOut)
        {
            if (alpha > 0)
            {
                // The fade-out takes about 0.44 s (1 / 2.25). After that, destroying the panel's
                // object also removes its child buttons.
                alpha -= 2.25f * Time.deltaTime;
                ApplyAlpha(alpha);
            }
            else
            {
                fadeOut = false;
                Destroy(gameObject);
            }
        }
    }

    void SetDefaultSelection()
    {
        // The buttons are found by name across the whole scene, so they must exist when Start
        // runs.
        if (gameDifficulty == (int)Difficulty.Easy)
        {
            ChangeTexture(GameObject.Find("DifficultyEasy"), "-active");
        }
        if (gameDifficulty == (int)Difficulty.Medium)
        {
            ChangeTexture(GameObject.Find("DifficultyMedium"), "-active");
        }
        if (gameDifficulty == (int)Difficulty.Hard)
        {
            ChangeTexture(GameObject.Find("DifficultyHard"), "-active");
        }
    }

    void SaveChanges()
    {
        // Writes the choice to the static current-user record, then hands control to the main-menu
        // manager's StartGame.
        OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting = gameDifficulty;
        GameObject.Find("MainMenuCameraUtil").GetComponent<MainMenuButtonsActionsManager>().StartGame();
    }

    void MakeAllTexturesInctive()
    {
        // Only direct children are scanned, and each child needs a renderer with a main texture.
        foreach (Transform child in transform)
        {
            if (child.renderer.material.mainTexture.name.Contains("-active"))
            {
                ChangeTexture(child.gameObject, "-inactive");
            }
        }
    }

    void ChangeTexture(GameObject go, string state)
    {
        string textName = go.renderer.material.mainTexture.name;
        // Replaces everything from the last hyphen onward. For example, "Hard-inactive" with state
        // "-active" becomes "Hard-active", which is then loaded from Resources/DificultyPanel. A
        // name with no hyphen makes LastIndexOf return -1, and Substring then throws.
        int underscore = textName.LastIndexOf("-");
        string newText = textName.Substring(0, underscore) + state;


        // Skips the resource load when the button already shows the requested state.
        if (textName != newText)
        {
            Texture2D texture = (Texture2D)Resources.Load("DificultyPanel/" + newText);
            go.renderer.material.SetTexture("_MainTex", texture);
        }
	}

    void ApplyAlpha(float alpha)
    {
        // The parameter shadows the alpha field. Each direct child's material color, and then the
        // panel's own, keeps its RGB and takes the new alpha.
        foreach (Transform child in transform)
        {
            Color color = child.renderer.material.color;
            color.a = alpha;
            child.renderer.material.color = color;
        }

        Color color2 = transform.renderer.material.color;
        color2.a = alpha;
        transform.renderer.material.color = color2;
    }
}
