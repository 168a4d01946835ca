/*
 * Drives a button's look through a texture list indexed by animator: 0 idle, 1 armed, 2 to 6 press
 * frames, plus a separate glow texture for the solved state. The game controller calls Activate,
 * deActivate, animate and setFinal; Update only advances the press frames.
 */
using UnityEngine;
using System;

public class animationButton : MonoBehaviour {
    bool active;
    int animator;
    Texture correctTexture;
    DateTime time = new DateTime();
    float noSeconds=0.5f;
    int textureCount=7;
    string baseName = "buton";
    System.Collections.Generic.List<Texture> textures = new System.Collections.Generic.List<Texture>();
    // Use this for initialization
    void Awake()
    {
        time = DateTime.Now;
        // Placeholders are added first because the list indexer below cannot grow the list.
        // Resources.Load then replaces each slot with buton_0 to buton_6, or null if a texture is
        // missing.
        for (int i=0;i<textureCount;i++) 
        {
            textures.Add(new Texture());
        }
        for (int i = 0; i < textureCount; i++)
        {
            textures[i] = Resources.Load(baseName+"_"+ i, typeof(Texture)) as Texture;
        }
        correctTexture = Resources.Load("buton_glow", typeof(Texture)) as Texture;
    }


    public bool isButtonActive()
    {
        return active;
    }
    public void Activate()
    {
        // Ignored while the press animation runs (animator 2 or more), so arming never cuts it
        // short.
        if (animator < 2)
        {
            active = true;
            // sharedMaterial is changed, so every renderer sharing this material shows the same
            // texture.
            gameObject.renderer.sharedMaterial.mainTexture = textures[1];
            animator = 1;
        }
    }

    public void deActivate()
    {
        active = false;
        gameObject.renderer.sharedMaterial.mainTexture = textures[0];
        animator = 0;
    }

    public void animate()
    {
        
        active = true;
        animator = 2;
        time = DateTime.Now;
        gameObject.renderer.sharedMaterial.mainTexture = textures[2];
    
    }

    public void setFinal()
    {
        active = false;
        animator = 0;
        gameObject.renderer.sharedMaterial.mainTexture = correctTexture;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // The press frames advance once 0.5 s have passed since animate(). time is not reset per
        // step, so frames 3, 4, 5 and 6 each show for one frame, and the next frame deActivate
        // returns the button to idle.
        if (animator > 1)
        {
            if (time.AddSeconds(noSeconds).CompareTo(DateTime.Now) < 0)
            {
                if (animator == textures.Count - 1)
                {
                    deActivate();
                }
                else
                {
                    animator++;
                    gameObject.renderer.sharedMaterial.mainTexture = textures[animator];
                }
            }
        }
	}
}
