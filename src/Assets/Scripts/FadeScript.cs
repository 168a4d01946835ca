/*
 * StartFade and StartFadeWithDelay store the fade state and show the start alpha at once. Update
 * then advances a timer each frame and writes the interpolated alpha until progress reaches 1.
 * SetAlpha clears fadeRunning, so Update no longer overwrites the value it sets.
 */
using UnityEngine;

// Added at run time: sets the alpha of a material at once (SetAlpha) or fades it "in" (0 to 1) or "out" (1 to 0)
// over 'duration' seconds, optionally after 'delay' seconds during which the start alpha is kept.
public class FadeScript : MonoBehaviour
{
    private Material fadeMaterial;
    private float fadeDuration;
    private float fadeDelay;
    private float fadeTimer;
    private bool fadeRunning = false;
    private bool fadingIn;

    public void SetAlpha(Material arg0_material, float arg1_alpha)
    {
        fadeRunning = false;
        ApplyAlpha(arg0_material, arg1_alpha);
    }

    public void StartFade(Material arg0_material, float arg1_duration, string arg2_direction)
    {
        StartFadeWithDelay(arg0_material, arg1_duration, 0.0f, arg2_direction);
    }

    public void StartFadeWithDelay(Material arg0_material, float arg1_duration, float arg2_delay, string arg3_direction)
    {
        fadeMaterial = arg0_material;
        fadeDuration = arg1_duration;
        fadeDelay = arg2_delay;
        fadeTimer = 0.0f;
        // Any direction other than exactly "in" fades out.
        fadingIn = arg3_direction == "in";
        fadeRunning = true;

        ApplyAlpha(fadeMaterial, fadingIn ? 0.0f : 1.0f);
    }

    private void Update()
    {
        if (!fadeRunning)
        {
            return;
        }

        fadeTimer += Time.deltaTime;
        // The timer includes the delay, so progress below is measured from fadeTimer minus
        // fadeDelay.
        if (fadeTimer < fadeDelay)
        {
            return;
        }

        float progress = 1.0f;
        // A zero or negative duration jumps straight to progress 1. For example, duration 2, delay
        // 1 and timer 2 give progress 0.5.
        if (fadeDuration > 0.0f && fadeTimer - fadeDelay < fadeDuration)
        {
            progress = (fadeTimer - fadeDelay) / fadeDuration;
        }

        ApplyAlpha(fadeMaterial, fadingIn ? progress : 1.0f - progress);

        if (progress >= 1.0f)
        {
            fadeRunning = false;
        }
    }

    private void ApplyAlpha(Material arg0_material, float arg1_alpha)
    {
        // A null material is skipped, so a fade on it just runs out its time.
        if (arg0_material != null)
        {
            Color color = arg0_material.color;
            color.a = arg1_alpha;
            arg0_material.color = color;
        }
    }
}
