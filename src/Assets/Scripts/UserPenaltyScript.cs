using UnityEngine;
using System.Collections.Generic;

// On the Main Camera, enabled by ProjectScriptsManager in the hidden-object levels: the click-spam penalty.
// penaltyClicks clicks on the scene within penaltyClicksTime seconds that find no object (a click that finds one sets
// HiddenObjectLevelUserInteraction.resetUserPenalty later in the same frame, so a click is judged in the next frame)
// put the player in penitence for mousePenaltyLength seconds: the AllAssetsBlocker takes the clicks, the camera does
// not pan (MoveSlideCamera03) and the cursor fills up again (grey, 25, 50, 75, 100 %).
public class UserPenaltyScript : MonoBehaviour
{
    public bool playerIsInPenitence = false;

    public int penaltyClicks = 5;
    public float penaltyClicksTime = 3.0f;
    public float mousePenaltyLength = 3.0f;

    private List<float> clickTimes = new List<float>();
    private bool clickPending;
    private float penitenceTime;

    private void Update()
    {
        HiddenObjectLevelUserInteraction userInteraction = GetComponent<HiddenObjectLevelUserInteraction>();
        if (userInteraction.resetUserPenalty)
        {
            userInteraction.resetUserPenalty = false;
            clickPending = false;
            clickTimes.Clear();
        }

        if (playerIsInPenitence)
        {
            penitenceTime += Time.deltaTime;
            int step = (int)(penitenceTime / mousePenaltyLength * 5.0f);
            if (step == 1) HardwareCursorManager.SetCursorArrow25();
            if (step == 2) HardwareCursorManager.SetCursorArrow50();
            if (step == 3) HardwareCursorManager.SetCursorArrow75();
            if (step == 4) HardwareCursorManager.SetCursorArrow100();
            if (step >= 5) EndPenitence();
            return;
        }

        if (clickPending)
        {
            clickPending = false;
            clickTimes.Add(Time.time);
            clickTimes.RemoveAll(t => Time.time - t > penaltyClicksTime);
            if (clickTimes.Count >= penaltyClicks)
            {
                playerIsInPenitence = true;
                penitenceTime = 0.0f;
                clickTimes.Clear();
                GameObject.Find("AllAssetsBlocker").collider.enabled = true;
                HardwareCursorManager.SetCursorArrowGrey();
                return;
            }
        }

        // a click on the scene, not on the GUI, a dialogue or a blocker
        RaycastHit hit;
        if (Input.GetButtonDown("Fire1") && userInteraction.enabled && Time.timeScale == 1
            && (!Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit) || hit.collider.name.StartsWith("clickMe")))
        {
            clickPending = true;
        }
    }

    private void OnDisable()
    {
        EndPenitence();
    }

    private void EndPenitence()
    {
        if (playerIsInPenitence)
        {
            playerIsInPenitence = false;
            GameObject.Find("AllAssetsBlocker").collider.enabled = false;
            HardwareCursorManager.SetCursorArrow();
        }
    }
}
