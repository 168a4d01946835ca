using UnityEngine;

// On the Main Camera: the meter of the hint bubble. While a hidden-object level or a minigame is played it
// recharges: a hint is ready after HintLoadingTime seconds, a skip (minigames) after SkipLoadingTime.
// Showing a hint (HintAnimation) or skipping a minigame (SkipClicked) empties it.
// timePassedHint is saved on the profile (UserHintTimer) and read back after the profiles were (re)loaded.
public class LoadHint : MonoBehaviour
{
    public static float timePassedHint = 0.0f;
    public static bool timePassedHintLoadedFromXML = false;

    public bool hintIsRuning = false;
    public bool isLoadedHint = false;
    public bool isLoadedSkip = false;

    private const float DefaultHintLoadingTime = 15.0f;
    private const float DefaultSkipLoadingTime = 20.0f;

    private void Update()
    {
        if (!timePassedHintLoadedFromXML && OpenWorldGameManager.projectUserDetail_CurrentUser != null)
        {
            timePassedHint = OpenWorldGameManager.projectUserDetail_CurrentUser.UserHintTimer;
            timePassedHintLoadedFromXML = true;
        }

        if (!hintIsRuning && LevelIsPlayed())
        {
            hintIsRuning = true;
        }

        float hintLoadingTime = DefaultHintLoadingTime;
        float skipLoadingTime = DefaultSkipLoadingTime;
        BalancingDificultyTemplate balancing = CurrentBalancing();
        if (balancing != null)
        {
            hintLoadingTime = balancing.HintLoadingTime;
            skipLoadingTime = balancing.SkipLoadingTime;
        }

        if (hintIsRuning && timePassedHint < Mathf.Max(hintLoadingTime, skipLoadingTime))
        {
            timePassedHint += Time.deltaTime;
        }

        isLoadedHint = timePassedHint >= hintLoadingTime;
        isLoadedSkip = timePassedHint >= skipLoadingTime;
    }

    public void HintClicked()
    {
        timePassedHint = 0.0f;
        isLoadedHint = false;
        isLoadedSkip = false;
    }

    public void SkipClicked()
    {
        HintClicked();
        try
        {
            GameObject.Find("SkipSign").GetComponent<SkipTextAnimationController>().GotoStart();
        }
        catch
        {
        }
    }

    private bool LevelIsPlayed()
    {
        string levelName = Application.loadedLevelName;
        bool playableLevel = levelName.Contains("MiniGame") || (levelName.StartsWith("C") && !levelName.Contains("cutscene"));

        return playableLevel && GameObject.Find("Tranzitie Frontala(Clone)") == null && GameObject.Find("Tranzitie Laterala(Clone)") == null;
    }

    private BalancingDificultyTemplate CurrentBalancing()
    {
        if (OpenWorldGameManager.projectUserDetail_CurrentUser != null)
        {
            foreach (BalancingDificultyTemplate template in OpenWorldGameManager.balancingData)
            {
                if (template.Difficulty == OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting)
                {
                    return template;
                }
            }
        }
        return null;
    }
}
