using UnityEngine;

// Draws this object's material in the render queue 'queue' while the script is enabled
// (e.g. the dialogue pannels in front of the cooking minigame objects).
public class SetRenderQueue : MonoBehaviour
{
    public int queue = 3000;

    private void Update()
    {
        if (renderer != null && renderer.material.renderQueue != queue)
        {
            renderer.material.renderQueue = queue;
        }
    }
}
