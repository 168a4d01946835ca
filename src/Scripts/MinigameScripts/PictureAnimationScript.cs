using UnityEngine;

// Sprite-sheet animation played once on demand: rests on the first frame, StartAnimation() runs through the
// uvAnimationTileX x uvAnimationTileY frames of cat_eyes' sheet once and goes back to the first frame.
public class PictureAnimationScript : cat_eyes {
    private bool isPlaying;
    private float animationTime;

    void Start() {
        ShowFrame(0);
    }

    public void StartAnimation() {
        animationTime = 0;
        isPlaying = true;
        ShowFrame(0);
    }

    void Update() {
        if (!isPlaying)
            return;

        animationTime += Time.deltaTime;
        int index = (int)(animationTime * framesPerSecond);
        if (index >= uvAnimationTileX * uvAnimationTileY) {
            isPlaying = false;
            index = 0;
        }
        ShowFrame(index);
    }
}
