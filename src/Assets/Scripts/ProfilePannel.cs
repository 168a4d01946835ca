/*
 * Draws a reset-profile confirmation in the immediate-mode GUI while the public static
 * profilePannelOnStage flag is true. Nothing in this class sets the flag to true. Yes resets the
 * current user's profile, and both buttons hide the dialog.
 */
using UnityEngine;

public class ProfilePannel : MonoBehaviour
{

    public GUISkin tempSomethingSkin;
    public float coordX;
    public float coordY;
    public float coordW;
    public float coordH;
    public static bool profilePannelOnStage;


    public Texture2D profilePannelTexture;

    // Use this for initialization
    void Start()
    {
        // Hides the dialog whenever this component starts.
        profilePannelOnStage = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {

        GUISizer.BeginGUI();

        GUI.skin = tempSomethingSkin;

        if (profilePannelOnStage)
        {
            GUI.DrawTexture(new Rect(300, 360, 400, 100), profilePannelTexture);

            // Reads the current user's name, so that user must be set while the dialog shows.
            GUI.Label(new Rect(250, 365, 500, 40), "Reset Profile " + OpenWorldGameManager.projectUserDetail_CurrentUser.UserName + " ?");


            if (GUI.Button(new Rect(357, 400, 100, 50), "Yes"))
            {
                OpenWorldGameManager.ResetCurrentUserProfile();
                profilePannelOnStage = false;
            }
            if (GUI.Button(new Rect(535, 400, 100, 50), "No"))
            {
                profilePannelOnStage = false;
            }

        }

        GUISizer.EndGUI();
    }
}
