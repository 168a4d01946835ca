using UnityEngine;

// On "_background for bats", the child of the prefabs "Tranzitie Frontala" and "Tranzitie Laterala".
// The first half covers the screen; once it is covered, Frontala starts the saved game
// (OpenWorldGameManager.mainMenuStartGameFlag), Laterala completes the stage (stageCompleted) or, when it was
// started with a level (StartTransitionWithParameter), requests that level.
// The "(Clone)" lives on while the next level loads (OpenWorldGameManager blocks the clicks while it exists);
// ContinueTransition, called once the new level started, uncovers the screen and then removes the "(Clone)".
public class TransitionAnimationHandler : MonoBehaviour
{
    public float coverTime = 1.0f;
    public float uncoverTime = 1.0f;

    private GameObject transitionHolder;
    private bool frontalTransition;
    private string requestedLevel = null;
    private float alpha = 0.0f;
    private bool covering = true;
    private bool continueRequested = false;
    private bool uncovering = false;

    private void Awake()
    {
        Transform holder = transform;
        while (holder.parent != null && !holder.name.StartsWith("Tranzitie"))
        {
            holder = holder.parent;
        }
        transitionHolder = holder.gameObject;
        frontalTransition = transitionHolder.name.Contains("Frontala");

        DontDestroyOnLoad(transitionHolder);
        ApplyAlpha(alpha);
    }

    public void StartTransitionWithParameter(string arg0_levelName)
    {
        requestedLevel = arg0_levelName;
    }

    public void ContinueTransition()
    {
        continueRequested = true;
    }

    private void Update()
    {
        if (covering)
        {
            alpha += Time.deltaTime / coverTime;
            if (alpha >= 1.0f)
            {
                alpha = 1.0f;
                covering = false;
                ScreenCovered();
            }
            ApplyAlpha(alpha);
        }
        else if (continueRequested && !uncovering)
        {
            uncovering = true;
            continueRequested = false;
        }

        if (uncovering)
        {
            alpha -= Time.deltaTime / uncoverTime;
            if (alpha <= 0.0f)
            {
                alpha = 0.0f;
                uncovering = false;
                Destroy(transitionHolder);
            }
            ApplyAlpha(alpha);
        }
    }

    private void ScreenCovered()
    {
        if (frontalTransition)
        {
            OpenWorldGameManager.mainMenuStartGameFlag = true;
        }
        else if (requestedLevel != null)
        {
            GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().RequestChangeLevel(requestedLevel);
        }
        else
        {
            OpenWorldGameManager.stageCompleted = true;
        }
    }

    private void ApplyAlpha(float arg0_alpha)
    {
        if (renderer != null)
        {
            Color color = renderer.material.color;
            color.a = arg0_alpha;
            renderer.material.color = color;
        }
    }
}
