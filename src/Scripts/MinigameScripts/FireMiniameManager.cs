using UnityEngine;

// Manager of the chop-the-wood minigame (MiniGame_16, on "ScriptsHolder"): opens the scene and finishes it as won
// when the player skips it (SkipMinigame).
public class FireMiniameManager : MonoBehaviour {
    bool finished;

    void Start() {
        OpenWorldGameManager.ContinueTransition();
    }

    public void SkipPressed() {
        if (finished)
            return;
        finished = true;
        Debug.Log("minigame finished");

        OpenWorldGameManager manager = GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>();
        if (!manager.minigameStartedFromExtras) {
            manager.CustomCallShowDialogue_StartEndLevel("Done");
        }
        else {
            manager.minigameStartedFromExtras = false;
            GameObject.Find("Main Camera").GetComponent<DelayForMinigameInExtras>().DelayMinigame(5.0f);
        }
    }
}
