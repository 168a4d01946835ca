/*
 * ShowPanel stores the text and starts a fade-in; Update then moves the alpha by frame count, not
 * by time, and OnGUI draws the pannel only while notificationOnStage is set. Once no fade runs, a
 * left click starts the fade-out, which clears notificationOnStage at alpha 0.
 */
using UnityEngine;

// On the Main Camera: the notice panel. ShowPanel(message) shows the message in a pannel that fades in;
// once it is shown a click closes it (fades out). Drawn with GUI in the 1024x768 layout of GUISizer.
public class ResolutionNotificationScript : MonoBehaviour
{
    public GUISkin tempSomethingSkin;
    public Texture2D notificationPannelTexture;

    public bool fadeIn = false;
    public bool fadeOut = false;

    private string notificationText = string.Empty;
    private bool notificationOnStage = false;
    private float notificationAlpha = 0.0f;
    private int timer = 0;

    /// <summary>
    /// Called during a fade-out, it turns back to a fade-in from the alpha reached so far.
    /// </summary>
    public void ShowPanel(string arg0_notificationText)
    {
        notificationText = arg0_notificationText;
        notificationOnStage = true;
        fadeOut = false;
        fadeIn = true;
    }

    private void Update()
    {
        // Counts frames even while nothing fades, so the first alpha step after ShowPanel can come
        // in the very next frame.
        timer++;

        if (fadeIn)
        {
            OnFadeIn();
        }
        else if (fadeOut)
        {
            OnFadeOut();
        }
        else if (notificationOnStage && Input.GetMouseButtonDown(0))
        {
            fadeOut = true;
        }
    }

    private void OnFadeIn()
    {
        // A step of 0.3 every third frame: from 0 the alpha goes 0.3, 0.6, 0.9, 1.2, clamped to 1,
        // so the fade ends after four steps.
        if (timer > 2)
        {
            notificationAlpha += 0.3f;
            timer = 0;
        }

        if (notificationAlpha >= 1.0f)
        {
            notificationAlpha = 1.0f;
            fadeIn = false;
        }
    }

    private void OnFadeOut()
    {
        if (timer > 2)
        {
            notificationAlpha -= 0.3f;
            timer = 0;
        }

        if (notificationAlpha <= 0.0f)
        {
            notificationAlpha = 0.0f;
            notificationOnStage = false;
            fadeOut = false;
        }
    }

    private void OnGUI()
    {
        if (!notificationOnStage)
        {
            return;
        }

        GUISizer.BeginGUI();

        if (tempSomethingSkin != null)
        {
            GUI.skin = tempSomethingSkin;
        }

        Color oldColor = GUI.color;
        Color notificationColor = oldColor;
        notificationColor.a = notificationAlpha;
        GUI.color = notificationColor;

        if (notificationPannelTexture != null)
        {
            GUI.DrawTexture(new Rect(224.9f, 300.0f, 550.0f, 200.0f), notificationPannelTexture);
        }
        GUI.Label(new Rect(249.5f, 312.0f, 500.0f, 300.0f), notificationText);

        GUI.color = oldColor;

        GUISizer.EndGUI();
    }
}
