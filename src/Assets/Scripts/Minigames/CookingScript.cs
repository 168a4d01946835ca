/*
 * Runs a step-by-step cooking minigame driven by mouse press, hold and release. Update runs every
 * frame: it keeps the starting draw order until the first click and calls ObjectSelect until
 * SectionBCookingScript reports section B. Items are recognised by underscore-separated names
 * whose third part is the category (primary, secondary, container, tool) and whose fourth part is
 * a number. The step field says which primary item may snap onto the spot_level zone next. After a
 * snap, the active tool is picked up and brought to the zone on a later press; this destroys the
 * primary item, plays its secondary animation, sends the tool home and enables the next tool.
 * Flags such as snapped, thisIsATool and secoundClick carry this state between frames and between
 * press, hold and release.
 */
using UnityEngine;
using System.Collections.Generic;

public class CookingScript : MonoBehaviour {
	
	/// <summary>
	/// Object picked by the last press through getHitObject. It is cleared after a snap, a cut or a
	/// send-home drop, so later release handling skips it.
	/// </summary>
	private GameObject currentHit;
	/// <summary>
	/// Screen-space position of the picked object; its z is the depth used to turn the cursor back
	/// into world space while dragging.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor at press time, added back while dragging
	/// so the object does not jump under the cursor.
	/// </summary>
	private Vector3 offset;
	private bool draged;
	public bool declareFinished;
	public bool isTimeStopped;
	public bool isFinished;
	private bool isObjectInFront;
	/// <summary>
	/// Stays false until the first click; while it is false, Update re-applies the starting render
	/// queues every frame.
	/// </summary>
	private bool renderQWasSet;

	/// <summary>
	/// Only x and y of this and pot matter, because areVectorsAlmoustEqual ignores z.
	/// </summary>
	private Vector3 hitZone;
	private Vector3 pot;
	private Vector3 SecondaryItemsHitZone;
	/// <summary>
	/// Home of the picked non-tool item, stored after it was moved one unit along negative z;
	/// failed drops and the modifier keys tween the item back here.
	/// </summary>
	private Vector3 initialCoords;
	/// <summary>
	/// Home of the held tool, stored after its own one-unit shift; the cut tweens it to this point
	/// plus one unit of z, restoring its depth.
	/// </summary>
	private Vector3 initialCoordsTool;
	/// <summary>
	/// Filled by name substring in PopulateLists; an object whose name holds several of these words
	/// lands in each matching list.
	/// </summary>
	private List<GameObject> primaryItems;
	private List<GameObject> secondaryItems;
	private List<GameObject> containersItems;	
	private List<GameObject> toolsItems;	

	/// <summary>
	/// Number of the primary item that may snap next, starting at 1; each snap raises it, e.g.
	/// snapping primary_1 makes it 2, and the later cut then works on primary_(step-1), here
	/// primary_1. After a cut it also selects the active tool.
	/// </summary>
	private int step;

	public bool thisIsAttached;
	/// <summary>
	/// True while an item sits on spot_level waiting for its tool. It blocks dragging and release
	/// handling of other items and must be true before a tool can be picked up.
	/// </summary>
	public bool snapped;
	/// <summary>
	/// Set by a press while a tool is being dragged; together with allowCutAnimation it arms the
	/// cut that a later press near spot_level performs.
	/// </summary>
	private bool secoundClick;

	private bool checkToolPosition;
	private bool allowCutAnimation;
	private bool thisIsATool;
	private GameObject currentTool;

	public bool sectionAIsDone;

	public bool currentAnimationWasCompleted;
	private bool toolIsLoaded;
	private bool initialCoordsWereStored;
	private bool playSoundOnce;
	/// <summary>
	/// Stage of the tool_7 sequence: it goes from 1 to 2 when the tool is released over
	/// secondary_1, and back to 0 when the tool is brought to the pot.
	/// </summary>
	private int substep;
	/// <summary>
	/// Counts presses made while a tool is held; any press without a tool resets it to 0.
	/// </summary>
	private int timeToBlock;
	/// <summary>
	/// One-shot request set on tool pickup and consumed by setToolDepth.
	/// </summary>
	private bool setDepth;

	/// <summary>
	/// While true, Update turns off tool_3's collider every frame so it cannot be picked.
	/// </summary>
	public bool disableGrinder;
	

	// Use this for initialization
	public void Start () {
		hitZone = GameObject.Find("spot_level").transform.position;
		pot = GameObject.Find("pot").transform.position;
	   	primaryItems = new List<GameObject>();
	   	secondaryItems = new List<GameObject>();
	   	containersItems = new List<GameObject>();
	  	toolsItems = new List<GameObject>();
		step = 1;
		substep = 0;
		currentTool = GameObject.Find("minigame_obj_tool_" + step);
		thisIsAttached = false;
		snapped = false;
		secoundClick = false;
		checkToolPosition = false;
		allowCutAnimation = false;
		currentAnimationWasCompleted = false;
		toolIsLoaded = false;
		initialCoordsWereStored = false;

		// Must run after the four lists are created above.
		PopulateLists();						

		GameObject.Find("minigame_obj_tool_8").transform.position = new Vector3(GameObject.Find("minigame_obj_tool_8").transform.position.x, GameObject.Find("minigame_obj_tool_8").transform.position.y,-0.5f );
	}


	private void PopulateLists()
	{
	  // FindObjectsOfType returns only active objects, so anything inactive at Start never enters
	  // these lists.
	  foreach(GameObject o in FindObjectsOfType(typeof(GameObject))){
	     
	    if(o.name.Contains("primary"))
	    {
	    	primaryItems.Add(o);
	    }

	    if(o.name.Contains("secondary"))
	    {
	    	secondaryItems.Add(o);		    
	    }

	    if(o.name.Contains("container"))
	    {
	    	containersItems.Add(o);
	    }

	    if(o.name.Contains("tool"))
	    {
	    	toolsItems.Add(o);
	    }  	   

        // Runs inside the outer loop, so containers are disabled again on every pass. By the end,
        // every container has its collider off until a step enables one, such as the olive oil
        // container at step 7.
        for(int i=0 ; i<containersItems.Count ; i++)
        {
        	containersItems[i].collider.enabled = false;
        }

  	 }

  	 for(int i=0 ; i<secondaryItems.Count ; i++)
  	 {
  	 		secondaryItems[i].transform.position += new Vector3(0,0,15);
  	 }
	}//PopulateLists


	/// <summary>
	/// Casts a ray through the screen point and returns the first object hit only if its name
	/// contains minigame_obj. A miss or any other object gives null, which callers treat as no
	/// selection.
	/// </summary>
	public GameObject getHitObject(Vector3 pos){
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit)){
			if(hit.transform.gameObject.name.Contains("minigame_obj")){
				return hit.transform.gameObject;   
			}
		}
		return null;
	}

	//gets the position where the finger was dragged
	private Vector3 getDraggedToPosition() {	
		// Converts the cursor at the picked object's own screen depth, so the result lies in that
		// object's plane, then adds the press-time offset so the grab point stays under the
		// cursor.
		Vector3 draggedToPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(draggedToPosition) + offset;
		return cursorPosition;
	}

	/// <summary>
	/// Checks x and y within 1.5 units and ignores z, so depth shifts never affect snapping. For
	/// example, (0,0,5) and (1.5,-1.2,0) count as equal because a difference of exactly 1.5 passes,
	/// while an x gap of 1.6 does not.
	/// </summary>
	private bool areVectorsAlmoustEqual(Vector3 vector1, Vector3 vector2) {
		if(Mathf.Abs(vector1.x - vector2.x) > 1.5f) {
			return false;
		}
		if(Mathf.Abs(vector1.y - vector2.y) > 1.5f) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Moves the piece to the cursor on each call. For tools it also hides the system cursor, swaps
	/// in the held texture and plays a pick sound once per pickup; playSoundOnce is reset when the
	/// tool or item is dropped.
	/// </summary>
	private void dragPuzzlePiece(GameObject puzzlePiece)
	{		
		try {

			// Names are split on underscores: minigame_obj_tool_4 gives category tool at index 2
			// and number 4 at index 3. A name with fewer parts throws, and the empty catch then
			// skips the move.
			if(puzzlePiece.name.Split('_')[2] == "tool")
			{
				Screen.showCursor = false;


				// Tools 1, 4, 5 and 6 share the knife textures; the cut in ObjectSelect swaps them
				// back to the plain knife.
				if(puzzlePiece.name.Split('_')[3] == "1" 
				|| puzzlePiece.name.Split('_')[3] == "4" 
				|| puzzlePiece.name.Split('_')[3] == "5" 
				|| puzzlePiece.name.Split('_')[3] == "6" )
				{

					puzzlePiece.renderer.material.mainTexture = Resources.Load("knife2") as Texture2D;

					if(!playSoundOnce)
                    {
                          GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_knife_pick",1,false);
                          playSoundOnce = true; 
                    }
				}

				if(puzzlePiece.name.Split('_')[3] == "2")
				{
					puzzlePiece.renderer.material.mainTexture = Resources.Load("peeler2") as Texture2D;

					if(!playSoundOnce)
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_pick",1,false);
						playSoundOnce = true; 
					}
				}

				if(puzzlePiece.name.Split('_')[3] == "3")
				{
					if(!playSoundOnce)
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_pick",1,false);
						playSoundOnce = true; 
					}
				}
					
			}


			Vector3 oldPosition = puzzlePiece.transform.position;
			Vector3 newPosition = getDraggedToPosition();		

			puzzlePiece.transform.position = new Vector3(newPosition.x , newPosition.y, newPosition.z );


		} catch {
		}

		
		// A press while a tool is being dragged sets the flags that let a later press near
		// spot_level perform the cut in ObjectSelect.
		if(Input.GetMouseButtonDown(0))
		{
			if(thisIsATool)
			 {
			 	secoundClick = true;
				allowCutAnimation = true;				
			 }

		}

	}

	/// <summary>
	/// Handles press, hold and release of the left button in that order within one frame.
	/// </summary>
	void ObjectSelect()
	{
		if(Input.GetMouseButtonDown(0))			
		{
			//to be sure that the fade in animation has finished
			//so that the player won't be able to block the other
			//parts of the game
			renderQWasSet = true;

			currentHit = getHitObject(Input.mousePosition);


			try
			{
				// Raises the picked object above the queues 1 and 2 used for the scene so it draws
				// on top while held; release sets it back to 2. A null hit throws here and the
				// catch skips the rest of the press handling, including the cut check, so a cut
				// needs the press to land on a minigame_obj.
				currentHit.renderer.material.renderQueue = 15;

				if(currentHit.name.Split('_')[2] != "tool")
				{
					if(!initialCoordsWereStored && !thisIsATool)
					{
						// The stored home already includes this one-unit shift along negative z;
						// the return path's extra positive-z point undoes it.
						currentHit.transform.position += new Vector3(0,0,-1);
						initialCoords = currentHit.transform.position;

						initialCoordsWereStored = true;
					}
				}

				// A tool can be picked only while an item is snapped on spot_level and before the
				// cut is armed.
				if(currentHit.name.Split('_')[2] == "tool" && !secoundClick && (snapped))
				{
					setDepth = true;
					thisIsATool = true;

					//I need to do this because the ending part will not work properly
					currentHit.transform.position += new Vector3(0,0,-1);
					initialCoordsTool = currentHit.transform.position;

					//by doing this we keep the primary items from being released before the
					//tool has cutted it
					for(int i=0 ; i<primaryItems.Count ; i++)
					{
						primaryItems[i].collider.enabled = false;
					}
				}


				//the tool pick up zone was used instead of the curentHit variable
				//because the current hit was for some reason not setted here
				//in the next if function
				if((currentTool != null) && (currentTool.name == "minigame_obj_tool_7"))
				{
					// In tool_7 stage 2, a press with the tool near the pot tweens it to a fixed
					// position, marks the animation complete and sets step to 7. Otherwise the
					// tool follows the cursor one unit further along negative z.
					if(substep == 2)
					{
						if(areVectorsAlmoustEqual(currentTool.transform.position,pot))
						{
							thisIsATool = false;
							iTween.MoveTo(currentTool,new Vector3(2.873891f,1.387992f,-0.02000028f),1);
							currentAnimationWasCompleted = true;
							substep = 0;
							step = 7;
							currentTool = null;
						}
						else
						{
							Vector3 oldPosition = currentTool.transform.position;
							Vector3 newPosition = getDraggedToPosition();	
							currentTool.transform.position = new Vector3(newPosition.x , newPosition.y, newPosition.z - 1);	
						}
					}
				}

				// The cut needs the armed flag, a snapped item and the active tool within 1.5
				// units of spot_level in x and y.
				if(allowCutAnimation && snapped && areVectorsAlmoustEqual(currentTool.transform.position,hitZone))
				{


						if(step == 2 || step == 3)
						{
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_chopping",1,false);
						}
						
						if(step == 5 || step == 6 || step == 7)
						{
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_slicing",1,false);
						}
					
						// step was already raised on the snap, so step-1 is the snapped item.
						// After snapping primary_2, step is 3, and this destroys primary_2 and
						// plays secondary_2's animation.
						Destroy(GameObject.Find("minigame_obj_primary_" + (step-1)));
						GameObject.Find("minigame_obj_secondary_" + (step-1)).animation.Play();					

						if((currentTool.name.Split('_'))[2] == "tool")
						{
							Screen.showCursor = true;

							if(currentTool.name.Split('_')[3] == "1" 
							   || currentTool.name.Split('_')[3] == "4" 
							   || currentTool.name.Split('_')[3] == "5" 
							   || currentTool.name.Split('_')[3] == "6")
							{
								currentTool.renderer.material.mainTexture = Resources.Load("knife") as Texture2D;


                    			GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_knife_drop",1,false);

							}


							if(currentTool.name.Split('_')[3] == "2")
							{
								currentTool.renderer.material.mainTexture = Resources.Load("peeler") as Texture2D;
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop",1,false);
							}

							// Tool 3 also destroys the two pieces primary_3_1 and primary_3_2.
							if(currentTool.name.Split('_')[3] == "3" )
							{
								Destroy(GameObject.Find("minigame_obj_primary_3_1"));
								Destroy(GameObject.Find("minigame_obj_primary_3_2"));
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop",1,false);
							}


							playSoundOnce = false; 
						}

						thisIsATool = false;
						GameObject.Find("pot").renderer.material.renderQueue = 1;
						// Tweens the tool home over one second, adding back the unit of depth it
						// took at pickup.
						iTween.MoveTo(currentTool ,  initialCoordsTool + new Vector3(0,0,1) ,1);
						currentTool.renderer.material.renderQueue = 2;
						currentHit = null;

						// At step 3 the item stays snapped unless this cut used tool 3.
						// secoundClick is still true at this point because it is cleared only
						// below. A tool 3 cut plays secondary_3, unsnaps and jumps straight to
						// step 4 without another snap.
						if(step != 3)
						{						
							snapped = false;						
						}


						else if(secoundClick && (currentTool.name.Split('_')[3] == "3"))
						{
							GameObject.Find("minigame_obj_secondary_3").animation.Play();
							snapped = false;
							step = 4;
						}

						allowCutAnimation = false;
						thisIsATool = false;
						secoundClick = false;
					
						// Enables only the tool for the new step: step 2 uses tool 2, step 3 uses
						// tool 3, and step 7 uses tool 7 plus the olive oil container. Every other
						// step, 4 to 6 included, uses tool 1.
						if(step == 2)
						{
							currentTool = GameObject.Find("minigame_obj_tool_2");

							GameObject.Find("minigame_obj_tool_1").collider.enabled = false;
							GameObject.Find("minigame_obj_tool_2").collider.enabled = true;
							GameObject.Find("minigame_obj_tool_3").collider.enabled = false;
						}

						else if(step == 3)
						{
							GameObject.Find("minigame_obj_tool_2").collider.enabled = false;
							currentTool  = GameObject.Find("minigame_obj_tool_3");
						}

						else if(step == 7)
						{
							currentTool = GameObject.Find("minigame_obj_tool_7");
							GameObject.Find("minigame_obj_container_7_olive_oil").collider.enabled = true;
							GameObject.Find("minigame_obj_secondary_3").collider.enabled = false;
						}

						else
						{							
							currentTool = GameObject.Find("minigame_obj_tool_1");
							GameObject.Find("minigame_obj_tool_1").collider.enabled = true;
							GameObject.Find("minigame_obj_tool_2").collider.enabled = false;
							GameObject.Find("minigame_obj_tool_3").collider.enabled = false;
						}							


						// Primary items were disabled when the tool was picked up; they become
						// pickable again after the cut.
						for(int i=0 ; i<primaryItems.Count ; i++)
						{							
							primaryItems[i].collider.enabled = true;
						}




				}



				// currentHit is null after a cut, so no drag depth or offset is recorded for that
				// press.
				if(currentHit != null)
				{		
					screenPoint = Camera.main.WorldToScreenPoint(currentHit.transform.position);
					offset = currentHit.transform.position-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				}
			} catch{

			}


		}//GetMouseButtonDown(0)
		// ----------------------------------------------------------------
		if(Input.GetMouseButton(0) && !snapped && currentHit != null)
		{			
			// Only non-tool items follow the held button, and only while nothing is snapped; held
			// tools are moved from Update instead.
			if(currentHit.name.Split('_')[2] != "tool")
			{
				dragPuzzlePiece(currentHit);

				if(!playSoundOnce)
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_pick",1,false);
					playSoundOnce= true;
				}
			}
		}
		// ----------------------------------------------------------------
		if(Input.GetMouseButtonUp(0) && !snapped)
		{
			try
			{
			// Resets the dropped item's queue and puts MenuBackGround at 25, above the 15 used for
			// a held item, so it draws over the scene.
			currentHit.renderer.material.renderQueue = 2;

			renderQWasSet = true;
			GameObject.Find("MenuBackGround").renderer.material.renderQueue = 25;
			} catch{

			}

			if(initialCoordsWereStored)
				{		
					initialCoordsWereStored = false;
				}

			if(currentHit != null)
			{

				//the area when the dorlotg is selected
				//we don't get the following if values properly
				//because the current hit become null...
				if((currentTool != null) && (currentTool.name == "minigame_obj_tool_7"))
				{

					// Releasing tool_7 over secondary_1 in stage 1 moves it one unit along
					// positive z and advances to stage 2, which the next press handles.
					if(substep == 1)
					{
						if(areVectorsAlmoustEqual(currentTool.transform.position,GameObject.Find("minigame_obj_secondary_1").transform.position))
						{	
							currentTool.transform.position -= new Vector3(0,0,-1);
							substep = 2;
						}
					}
				}	


				// A container released away from the pot tweens back home and lowers step by one;
				// released on the pot, it stays where it is.
				if(currentHit.name.Split('_')[2] == "container")
				{		

					if(areVectorsAlmoustEqual(currentHit.transform.position,pot))
					{

						if(!currentAnimationWasCompleted)
						{		

						}

					}
					else 
					{
						iTween.MoveTo(currentHit, initialCoords , 1);

						--step;
					}
				}

				// Snap rule: the item must be within 1.5 units of spot_level in x and y, its
				// number part must equal step, and it must be neither a tool nor a container. At
				// step 1, primary_1 snaps, while a released primary_2 is sent home below.
				if(areVectorsAlmoustEqual(currentHit.transform.position,hitZone)
				   && int.Parse(currentHit.name.Split('_')[3]) == step
				   && (currentHit.name.Split('_')[2] != "tool") 
				   && (currentHit.name.Split('_')[2] != "container")
				   )
 				{
					snapped = true;

					++step;
				
					//so that is will follow the others animations (container animations)
					//in the correct order
					if(currentHit.name.Split('_')[3] == "5")
					{
						currentHit.renderer.material.mainTexture = Resources.Load("meat2") as Texture2D;
						currentHit.transform.localScale = new Vector3(2.45f,1.13f,0.001f);
					}

					// Items snapped at steps 1 to 7 are parked off the spot with their collider
					// off so they cannot be picked again. When step becomes 8, the item stays on
					// the spot and currentHit is kept.
					if(step < 8)
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop",1,false);
						playSoundOnce = false; 
						currentHit.transform.position = new Vector3(4,-2,-1);
						currentHit.collider.enabled = false;
						currentHit = null;
					}

				
				}
				else
				 {
					// Undoes the unit of depth a held tool gained at pickup.
					if(thisIsATool)
					{
						currentHit.transform.position += new Vector3(0,0,1);
					}

					// Any other non-tool, non-container item released off target is sent home,
					// unless section B has begun.
					if((currentHit.name.Split('_')[2] != "tool") 
					   && !GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().goToSectionB 
					   && (currentHit.name.Split('_')[2] != "container")
					   )
					{						

							// The path goes first to the stored home, then one unit along positive
							// z back to the original depth; OnReadCoords runs when the item
							// arrives.
							Vector3[] path = new Vector3[2];
							
							path[0] = initialCoords;
							path[1] = initialCoords + new Vector3(0f,0f,1f);
							
							iTween.MoveTo(currentHit, iTween.Hash("path", path, "time", 1, "easetype", "none" ,
							                                      "movetopath", true, "oncomplete", "OnReadCoords", "oncompletetarget", this.gameObject
							                                      ));
							


							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop",1,false);
							playSoundOnce = false; 


							// Primary colliders stay off while the item flies home so no second
							// item can be grabbed mid-tween; OnReadCoords turns them back on.
							// Entries can be null because cut primaries have been destroyed.
							for(int i=0 ; i<primaryItems.Count ; i++)
							{
								
								if(primaryItems[i] != null)
								{
									
									primaryItems[i].collider.enabled = false;					
									
									

								}							
							}//for							

							
							currentHit = null;
					}
				}//else

			}//not null

		}//GetMouseButtonUp(0)

	}//ObjectSelect

	/// <summary>
	/// iTween callback at the end of a return path: it clears the stored-home flag and re-enables
	/// every primary item that still exists.
	/// </summary>
	private void OnReadCoords()
	{
		
					initialCoordsWereStored = false;
					for(int i=0 ; i<primaryItems.Count ; i++)
					{
						
						if(primaryItems[i] != null)
						{
							
							primaryItems[i].collider.enabled = true;	
							
							
						}			
					}
	}


	/// <summary>
	/// Order within a frame matters: the click counter and the forced tool drag run before
	/// ObjectSelect, and the held-tool drag runs after it.
	/// </summary>
	void Update () {

		try {
			// Until the first click, re-applies the starting draw order each frame: the background
			// and the listed item layers get queue 1 and the pot gets 2. If any listed object is
			// missing, the catch skips the remaining assignments for that frame.
			if(!renderQWasSet)
			{
				GameObject.Find("BackGround").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_secondary_1").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_primary_3_1").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_primary_3_2").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_secondary_3").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_secondary_4").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_secondary_5").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_secondary_6").renderer.material.renderQueue = 1;
				GameObject.Find("minigame_obj_secondary_7").renderer.material.renderQueue = 1;
				GameObject.Find("pot").renderer.material.renderQueue = 2;
			}
		} catch {
		}

		// Alt, Ctrl or Windows sends the held non-tool item home along the same path a failed drop
		// uses.
		if (Input.GetKeyDown(KeyCode.LeftAlt) ||Input.GetKeyDown(KeyCode.RightAlt) || Input.GetKeyDown(KeyCode.LeftWindows) || Input.GetKeyDown(KeyCode.RightWindows) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl ))
        {

		print("am apasat ALT");
		Vector3[] path = new Vector3[2];
		path[0] = initialCoords;
		path[1] = initialCoords + new Vector3(0f, 0f, 1f);

		if ((currentHit != null) && (!currentHit.name.Contains("_tool_")))
		{
			try {
				iTween.MoveTo(currentHit, iTween.Hash("path", path, "time", 1, "easetype", "none",
				                                      "movetopath", true, "oncomplete", "OnReadCoords", "oncompletetarget", this.gameObject
				                                      ));
				
				

				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop", 1, false);
			} catch {
				
			}
		}


		}

		if(disableGrinder)
		{
			GameObject.Find("minigame_obj_tool_3").collider.enabled = false;
		}

		// Counted before ObjectSelect runs, so the press that first picks up a tool is not
		// counted.
		if(Input.GetMouseButtonDown(0))
		{
		 	if(thisIsATool)
		 	{
		 			timeToBlock++;
		 	}
		 	else 
		 	{
		 		timeToBlock = 0;
		 	}
		}

		// After more than two such presses, the tool follows the cursor every frame whether or not
		// the last press hit it, and the pending depth step is applied once.
		if(timeToBlock > 2)
		{
			if(thisIsATool)
			{
				dragPuzzlePiece(currentTool);

				if(setDepth)
				{
					setToolDepth(currentTool);
				}				
			}
		}

		// EndOfSection's OnEndSectionA sets goToSectionB, after which this script stops handling
		// selection.
		if(!GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().goToSectionB)
		{
			ObjectSelect();
		}

		try
		{
			// Held tools follow the cursor without the button down, but only while the last press
			// hit the active tool and only until tool_7 reaches the pot.
			if(!currentAnimationWasCompleted)
			{
				if(thisIsATool && (currentHit == currentTool))
				{
					dragPuzzlePiece(currentTool);
				}
			}
		} 
		catch 
		{
		}





	}//Update


	/// <summary>
	/// Applies the one-unit depth step requested at pickup and clears the request so it happens
	/// only once per pickup.
	/// </summary>
	private void setToolDepth(GameObject item)
	{
		setDepth = false;
		item.transform.position += new Vector3(0,0,-1);
	}


    void OnFadeThisOut(GameObject curentlySelectedItem)
   {
       Color SearchTextColour = Color.white;
       SearchTextColour.a = 0.0f;
   }
    void OnFadeThisIn(GameObject curentlySelectedItem)
   {
   }

}//class CookingScript
