/*
 * Lets the cat_eyes component play for a few cycles, then disables it for a random pause before
 * enabling it again. A cycle is counted on each frame in which the material's main texture offset
 * is at or below zero on both axes.
 */
using UnityEngine;

public class RandomPlayAnimation : MonoBehaviour {

    public float timeToNextPlay;

    private bool animationStoped;
    private int loop;
	
	// Use this for initialization
	void Start () {
        timeToNextPlay = 1;
        animationStoped = false;
        loop = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (!animationStoped)
        {
            if (gameObject.renderer.material.mainTextureOffset.y <= 0 && gameObject.renderer.material.mainTextureOffset.x <= 0)
            {
                // The count goes up on every frame the offset sits at or below zero, not once per
                // cycle. The fifth such frame (loop 5) stops the animation.
                loop++;
                if (loop > 4)
                {
                    animationStoped = true;
                    gameObject.GetComponent<cat_eyes>().enabled = false;
                }
            }
        }

        if (animationStoped)
        {
            timeToNextPlay -= Time.deltaTime;
            if (timeToNextPlay < 0)
            {
                // The integer overload of Random.Range excludes its maximum, so later pauses are 5
                // to 9 whole seconds. The first pause is 1 second, set in Start.
                timeToNextPlay = UnityEngine.Random.Range(5, 10);
                gameObject.gameObject.GetComponent<cat_eyes>().enabled = true;
                animationStoped = false;
                loop = 0;
            }

        }

	}
}
