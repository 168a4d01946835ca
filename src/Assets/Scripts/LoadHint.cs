using UnityEngine;

// On the Main Camera: the meter of the hint bubble. It recharges while a hidden-object level or a minigame is shown
// (not under a transition): a hint is ready after hintLoadingTime seconds, a skip (minigames) after skipLoadingTime.
// A hint (HintAnimation) or a skip (SkipClicked) empties it. timePassedHint is kept on the profile (UserHintTimer) and
// read back after the profiles were (re)loaded.
public class LoadHint : MonoBehaviour
{
    public static float timePassedHint = 0.0f;
    public static bool timePassedHintLoadedFromXML = false;

    public bool hintIsRuning = false;
    public bool isLoadedHint = false;
    public bool isLoadedSkip = false;

    public float hintLoadingTime = 15.0f;
    public float skipLoadingTime = 20.0f;

    private void Update()
    {
        if (!timePassedHintLoadedFromXML && OpenWorldGameManager.projectUserDetail_CurrentUser != null)
        {
            timePassedHint = OpenWorldGameManager.projectUserDetail_CurrentUser.UserHintTimer;
            timePassedHintLoadedFromXML = true;
        }

        string level = Application.loadedLevelName;
        // The meter runs in levels whose name contains "MiniGame", or starts with "C" without
        // "cutscene". It pauses while either transition clone exists.
        hintIsRuning = (level.Contains("MiniGame") || (level.StartsWith("C") && !level.Contains("cutscene")))
            && GameObject.Find("Tranzitie Frontala(Clone)") == null && GameObject.Find("Tranzitie Laterala(Clone)") == null;

        if (hintIsRuning)
        {
            // Capped at skipLoadingTime: with 15 and 20, the hint is ready at 15 s and the skip at
            // 20 s. hintLoadingTime must not exceed skipLoadingTime, or the hint never loads.
            timePassedHint = Mathf.Min(timePassedHint + Time.deltaTime, skipLoadingTime);
        }
        isLoadedHint = timePassedHint >= hintLoadingTime;
        isLoadedSkip = timePassedHint >= skipLoadingTime;
    }

    public void HintClicked()
    {
        timePassedHint = 0.0f;
    }

    public void SkipClicked()
    {
        timePassedHint = 0.0f;
        GameObject.Find("SkipSign").GetComponent<SkipTextAnimationController>().GotoStart();
    }
}
