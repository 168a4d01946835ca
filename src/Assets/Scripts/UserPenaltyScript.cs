using UnityEngine;
using System.Collections.Generic;

// On the Main Camera, enabled by ProjectScriptsManager in the hidden-object levels: the click-spam penalty.
// PenaltyClicks clicks within PenaltyClicksTime seconds that find no object (HiddenObjectLevelUserInteraction
// sets resetUserPenalty for each object found) put the player in penitence for MousePenaltyLength seconds:
// the AllAssetsBlocker takes the clicks, the camera does not pan (MoveSlideCamera03) and the cursor shows
// the penalty running out (grey, 25, 50, 75, 100 %).
public class UserPenaltyScript : MonoBehaviour
{
    public bool playerIsInPenitence = false;

    private const int PenaltyClicks = 5;
    private const float PenaltyClicksTime = 3.0f;
    private const float DefaultPenaltyLength = 3.0f;

    private List<float> clickAges = new List<float>();
    private bool clickPending = false;
    private float penaltyTimer;
    private float penaltyLength;
    private int penaltyCursorStep;
    private GameObject penaltyBlocker;

    private void Update()
    {
        HiddenObjectLevelUserInteraction userInteraction = GetComponent<HiddenObjectLevelUserInteraction>();

        // an object was found (this frame or by last frame's click): the clicks were not random
        bool objectFound = userInteraction.resetUserPenalty;
        if (objectFound)
        {
            userInteraction.resetUserPenalty = false;
            clickAges.Clear();
            clickPending = false;
        }

        if (playerIsInPenitence)
        {
            UpdatePenitence();
            return;
        }

        for (int i = clickAges.Count - 1; i >= 0; i--)
        {
            clickAges[i] += Time.deltaTime;
            if (clickAges[i] > PenaltyClicksTime)
            {
                clickAges.RemoveAt(i);
            }
        }

        if (clickPending)
        {
            clickPending = false;
            clickAges.Add(0.0f);

            if (clickAges.Count >= PenaltyClicks)
            {
                StartPenitence();
                return;
            }
        }

        // counted one frame later, once it is known whether the click found an object
        if (!objectFound && Input.GetButtonDown("Fire1") && ClicksAreCounted(userInteraction))
        {
            clickPending = true;
        }
    }

    private void OnDisable()
    {
        if (playerIsInPenitence)
        {
            EndPenitence();
        }
    }

    private bool ClicksAreCounted(HiddenObjectLevelUserInteraction userInteraction)
    {
        return userInteraction.enabled
            && Time.timeScale == 1
            && !DialogueManager.thisEnabled
            && !userInteraction.helpPanelIsActive
            && GameObject.Find("Tranzitie Frontala(Clone)") == null
            && GameObject.Find("Tranzitie Laterala(Clone)") == null;
    }

    private void StartPenitence()
    {
        playerIsInPenitence = true;
        penaltyTimer = 0.0f;
        penaltyLength = PenaltyLength();
        penaltyCursorStep = -1;
        clickAges.Clear();

        GameObject blocker = GameObject.Find("AllAssetsBlocker");
        if (blocker != null && blocker.collider != null && !blocker.collider.enabled)
        {
            blocker.collider.enabled = true;
            penaltyBlocker = blocker;
        }
    }

    private void UpdatePenitence()
    {
        penaltyTimer += Time.deltaTime;
        if (penaltyTimer >= penaltyLength)
        {
            EndPenitence();
            return;
        }

        int step = (int)(penaltyTimer / penaltyLength * 5.0f);
        if (step != penaltyCursorStep)
        {
            penaltyCursorStep = step;
            if (step == 0) HardwareCursorManager.SetCursorArrowGrey();
            if (step == 1) HardwareCursorManager.SetCursorArrow25();
            if (step == 2) HardwareCursorManager.SetCursorArrow50();
            if (step == 3) HardwareCursorManager.SetCursorArrow75();
            if (step == 4) HardwareCursorManager.SetCursorArrow100();
        }
    }

    private void EndPenitence()
    {
        playerIsInPenitence = false;
        clickAges.Clear();
        clickPending = false;

        if (penaltyBlocker != null)
        {
            penaltyBlocker.collider.enabled = false;
            penaltyBlocker = null;
        }
        HardwareCursorManager.SetCursorArrow();
    }

    private float PenaltyLength()
    {
        if (OpenWorldGameManager.projectUserDetail_CurrentUser != null)
        {
            foreach (BalancingDificultyTemplate template in OpenWorldGameManager.balancingData)
            {
                if (template.Difficulty == OpenWorldGameManager.projectUserDetail_CurrentUser.DificultySetting && template.MousePenaltyLength > 0.0f)
                {
                    return template.MousePenaltyLength;
                }
            }
        }
        return DefaultPenaltyLength;
    }
}
