using UnityEngine;

// Puts this object's material in the render queue 'queue' when the script starts: its callers enable it
// (the dialogue pannels in front of the cooking minigame) or add it again with its queue (AnimatedObjectHandler).
public class SetRenderQueue : MonoBehaviour
{
    public int queue = 3000;

    private void Start()
    {
        if (renderer != null)
        {
            renderer.material.renderQueue = queue;
        }
    }
}
