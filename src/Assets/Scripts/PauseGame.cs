/*
 * Keeps a counter that grows every frame while the in-game menu, options panel or quest scroll is
 * fully shown, and resets when one of them starts closing. Each check is wrapped in try/catch, so
 * a missing object makes GameObject.Find return null, the GetComponent call throws, and that check
 * is skipped. A nonzero counter sets a near-zero timeScale if the diary can be clicked, the
 * journal is closed and the scroll is not animating; a zero counter restores normal time.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{

    int contorElemente;
    float timerDetection;


    void Start()
    {
        contorElemente = 0;
        timerDetection = 2f;
    }


    void Update()
    {
        timerDetection-=.1f;

        #region ingamemenu
        try
        {
            // Counts only once the menu is opaque and not fading out.
            if (GameObject.Find("IngameMainMenu(Clone)").GetComponent<InGameMenuController>().alpha >= 1.0f && !GameObject.Find("IngameMainMenu(Clone)").GetComponent<InGameMenuController>().fadeOut)
            {
                contorElemente++;
            }

            if (GameObject.Find("IngameMainMenu(Clone)").GetComponent<InGameMenuController>().fadeOut)
            {
                contorElemente = 0;
            }


            if (GameObject.Find("IngameMainMenu(Clone)").GetComponent<InGameMenuController>().optionPannelRequiered)
            {
                GameObject.Find("IngameMainMenu(Clone)").GetComponent<InGameMenuController>().optionPannelRequiered = false;
                contorElemente = 0;
                
            }
        }
        catch
        {

        }
        #endregion


        #region options
        try
        {
            if (GameObject.Find("OptionsPanel(Clone)").GetComponent<OptionPannel>().alpha >= 1.0f)
            {
                
                contorElemente++;
            }

            // Clearing the counter when closing is requested lets timeScale return to 1 this
            // frame, unless a later check counts again, so the panel's deltaTime-driven fade-out
            // can run.
            if (GameObject.Find("OptionsPanel(Clone)").GetComponent<OptionPannel>().closeOptionPannelRequested)
            {
                contorElemente = 0;
            }

            

            // At half opacity or below, the close request is consumed and the counter is cleared.
            if (GameObject.Find("OptionsPanel(Clone)").GetComponent<OptionPannel>().alpha <= 0.5f)
            {
                GameObject.Find("OptionsPanel(Clone)").GetComponent<OptionPannel>().closeOptionPannelRequested = false;
                contorElemente = 0;

            }
        }
        catch
        {

        }
        #endregion

        #region QuestPaper
        try
        {
            // The scroll counts only when its animation has stopped, it is opaque and it is not
            // fading.
            if (!GameObject.Find("Scroll").animation.isPlaying && GameObject.Find("Scroll").GetComponent<TestHelpClickMeScript>().alpha >= 1.0f && !GameObject.Find("Scroll").GetComponent<TestHelpClickMeScript>().decreaseAlpha)
            {
                contorElemente++;
            }
            if (GameObject.Find("Scroll").GetComponent<TestHelpClickMeScript>().decreaseAlpha)
            {
                contorElemente = 0;
            }
        }
        catch
        {

        }
        #endregion


        #region ClickableImageTitle
        try
        {
        }
        catch
        {

        }
        #endregion


        // Scenes whose name contains "Main" are never paused.
        if (Application.loadedLevelName.Contains("Main"))
        {
            contorElemente = 0;
        }


        if (contorElemente != 0)
        {


            try
            {

                if (TestDiaryClickMeScript.canBeClicked && !GameObject.Find("Journal").GetComponent<PageTurn>().isOpen && !GameObject.Find("Scroll").animation.isPlaying)
                {
                    
                    // A tiny scale rather than zero, so scaled time still moves very slowly.
                    Time.timeScale = 0.00001f;
                }
                



            }
            catch
            {

            }

           
        }
        else
        {
            Time.timeScale = 1f;
            contorElemente = 0;
        }
        timerDetection = 2f;
    }



}
