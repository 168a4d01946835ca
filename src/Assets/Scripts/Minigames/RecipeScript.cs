/*
 * Shows a recipe overlay when the player clicks an object whose name contains RecipeHitzone,
 * fading it in, and fades it out again on a click on the overlay. Start plays the fire and
 * background sounds and makes Recipe_Big and its background fully transparent. Update raycasts
 * from the mouse every frame, switches the hardware cursor between interact and arrow, and steps
 * the active fade once every three frames using a frame counter.
 */
using UnityEngine;

public class RecipeScript : MonoBehaviour {
  
  public Texture2D cursorImage;
  private int cursorWidth = 32;
  private int cursorHeight = 32;
  private Color alphaModifier;
  /// <summary>
  /// Frame counter shared by both fades; a fade step runs when it exceeds 2 and then resets it,
  /// giving one step every third frame.
  /// </summary>
  private int timer;
  private bool fadeIn;
  private bool fadeOut;
  private bool playParticlesAnimation;
  private bool showRecipeCursor;
  private bool arrow;

	// Use this for initialization
	void Start () {

     arrow = true;
     GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_fire",1,true);
     GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("Minigame_BG_Music_01",true,1,true);
     showRecipeCursor = false;
	 // Both overlay materials get Recipe_Big's colour with alpha 0, so they start invisible and
	 // fade together.
	 alphaModifier = GameObject.Find("Recipe_Big").renderer.material.color;
     alphaModifier.a = 0;
     GameObject.Find("Recipe_Big").renderer.material.color = alphaModifier;
     GameObject.Find("Recipe_Transparent_Background").renderer.material.color = alphaModifier;
     timer = 0;

	}//Start
	
    void Update () 
    {
        ++timer; 

          if(fadeIn)
          {
            OnFadeIn();
          }

          //fadeOut animation
          if(fadeOut)
          {   
            OnFadeOut();
          }


         // showRecipeCursor is set by the raycast further down, so the cursor changes one frame
         // after hovering starts. Interact is set on every hovered frame, and arrow is set once
         // after hovering ends.
         if(showRecipeCursor)
         {
            showRecipeCursor = false;
            arrow = true;
            
            HardwareCursorManager.SetCursorInteract();
         }
         else  if(arrow) 
         {
            HardwareCursorManager.SetCursorArrow();
            arrow = false;
         }




         RaycastHit hit;

         // On a frame where the ray hits nothing, all hover and click handling below is skipped.
         Ray ray =  GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);

         if(Physics.Raycast(ray, out hit))
         {
  
            if(hit.transform.gameObject.name.Contains("RecipeHitzone"))
            {

                  showRecipeCursor = true;

                  if(!playParticlesAnimation)
                  {
                     playParticlesAnimation = true;
                  }



                   // A click on the hit zone restarts the fade from alpha 0 and moves Container to
                   // its shown position.
                   if(Input.GetMouseButtonDown(0))
                   {

                         alphaModifier.a = 0;
                         GameObject.Find("Container").transform.position = new Vector3(-0.4184729f,1.5f,-9);
                         fadeIn = true;
                   }

            
            }//if Recipe
            else
            {
               //when the scene is fade out after the first click the Screen.showCursor = false on Update()
               //so we should put it back to true when the first item from the outside world is processed
               Screen.showCursor = true;

               showRecipeCursor = false;
               playParticlesAnimation = false;
            }
            



             // A click on the overlay itself or its background starts the fade out.
             if(Input.GetMouseButtonDown(0))
             {

                if(hit.transform.gameObject.name.Contains("Recipe_Big") || hit.transform.gameObject.name.Contains("Recipe_Transparent_Background"))              
                   {
                         fadeOut = true;
                   }//if close ingredients
             }




         }//raycast

	}//Update

    /// <summary>
    /// Adds 0.3 alpha per step: 0.3, 0.6, 0.9, then 1.2, which passes 1 and stops the fade after
    /// four steps.
    /// </summary>
    void OnFadeIn()
    {
         if(timer > 2)
         {
         
           alphaModifier.a += 0.3f;
           GameObject.Find("Recipe_Big").renderer.material.color = alphaModifier;
           GameObject.Find("Recipe_Transparent_Background").renderer.material.color = alphaModifier;
           timer = 0;
         }//if 3



          if(alphaModifier.a > 1)
          {               
               fadeIn = false;
          }//pentru fadeIn


    }//OnFadeIn

   
    /// <summary>
    /// Subtracts 0.3 per step; from 1.2, four steps reach about 0, below 0.1. At that point
    /// Container shifts one unit along x, its z is set to 10 and the fade stops.
    /// </summary>
    void OnFadeOut()
    {
         if(timer > 2)
         {
         
           alphaModifier.a -= 0.3f;
           GameObject.Find("Recipe_Big").renderer.material.color = alphaModifier;
           GameObject.Find("Recipe_Transparent_Background").renderer.material.color = alphaModifier;
           timer = 0;
         }//if 3



         if(alphaModifier.a < 0.1f)
         {
               GameObject.Find("Container").transform.position =  new Vector3(GameObject.Find("Container").transform.position.x + 1, GameObject.Find("Container").transform.position.y,10);
               fadeOut = false;
         }

    }//fadeOut

    void OnGUI()
    {
    }//OnGui() 


}//class
