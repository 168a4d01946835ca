using UnityEngine;

// On "SkipSign", the skip side of the hint bubble in the minigames. Play turns the sign (clip "Hint_Skip_Rotate")
// while the skip question is asked; GotoStart turns it back and holds it there.
// SkipMinigame reads the clip's speed: 0 means the sign is at rest and the bubble may be clicked.
public class SkipTextAnimationController : MonoBehaviour
{
    private const string RotateClipName = "Hint_Skip_Rotate";

    private void Start()
    {
        GotoStart();
    }

    public void Play()
    {
        if (animation != null && animation[RotateClipName] != null)
        {
            animation[RotateClipName].speed = 1.0f;
            animation.Play(RotateClipName);
        }
    }

    public void GotoStart()
    {
        if (animation != null && animation[RotateClipName] != null)
        {
            animation[RotateClipName].speed = 0.0f;
            animation.Play(RotateClipName);
            animation.Rewind(RotateClipName);
        }
    }
}
