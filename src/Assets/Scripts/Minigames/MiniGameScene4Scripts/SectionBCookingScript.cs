/*
 * Runs the later stages of a cooking minigame as a step machine: while goToSectionB is true, each
 * frame MixingIngredients reads mouse clicks, drags and releases, then OnSetRenderQueue raises the
 * clicked container's draw order. The step field moves from 7 to 15. Steps 7 to 11 are spoon and
 * fork trips: pick the tool, touch it to an ingredient zone to load it, then touch it to the pot.
 * Steps 12 to 14 drag basil, pepper and salt over the pot. Oil must be poured first, each finished
 * stage swaps the pot texture, and the salt pour calls CookingOver. Several public flags are never
 * raised here; when true they are consumed once and cleared.
 */
using UnityEngine;

/// <summary>
/// Every scene object is looked up by exact name through GameObject.Find, mostly each frame. A
/// renamed or missing object throws inside the catch blocks below, so the affected handling is
/// skipped without any message.
/// </summary>
public class SectionBCookingScript : MonoBehaviour {

		/// <summary>
		/// Gates the whole minigame. While false, Update only applies pending pot texture swaps and
		/// drags an already selected tool; no mouse input is read.
		/// </summary>
		public bool goToSectionB;
		/// <summary>
		/// When raised, the next Update sets the pot texture to pot_01 and clears the flag, so each
		/// raise causes exactly one swap.
		/// </summary>
		public bool animationWasCompleted;
		private bool fadeIn;
		/// <summary>
		/// Set by every successful pour, but only the oil branch reads it, so oil can be poured
		/// once.
		/// </summary>
		private bool currentStepAnimationIsOver;
		private bool magnetized;
		/// <summary>
		/// Must be true before any step 8 spoon click is evaluated; nothing in this class raises
		/// it.
		/// </summary>
		public bool waterAnimationDone;
		/// <summary>
		/// When raised, the next Update sets the pot texture to pot_03 and clears the flag.
		/// </summary>
		public bool changeWaterTexture;
		/// <summary>
		/// Cleared while the fork carries food, so clicking the loaded fork again does not replay
		/// the pick sound; set back when the food drops into the pot.
		/// </summary>
		private bool allowForkSound;
		/// <summary>
		/// Makes the pick sound play once per grab while the button is held; most releases reset
		/// it.
		/// </summary>
		private bool playSoundOnce;
		/// <summary>
		/// The object under the cursor at the last mouse-down, or null when the ray hit nothing or
		/// hit an object whose name lacks minigame_obj.
		/// </summary>
		private GameObject currentHit;
		/// <summary>
		/// The tool that Update moves with the cursor; null when no tool is held.
		/// </summary>
		private GameObject currentTool;
		/// <summary>
		/// Depth of currentHit in screen space, captured at mouse-down. Dragging keeps objects at
		/// this depth.
		/// </summary>
		private Vector3 screenPoint;
		/// <summary>
		/// World-space gap between the grabbed object and the cursor at mouse-down.
		/// </summary>
		private Vector3 offset;
		/// <summary>
		/// Position of pot_hitzone, read once in Start. Tool drops test against this; container
		/// pours test against the live pot object instead.
		/// </summary>
		private Vector3 pot;
		/// <summary>
		/// Position of spot_level_sausage, read once in Start, used only for the step 11 load test.
		/// </summary>
		private Vector3 hitzone;
		private Vector3 SecondaryItemsHitZone;
		private Vector3 initialCoords;
		private System.Collections.Generic.List<GameObject> secondaryItems;
		private System.Collections.Generic.List<GameObject> containersItems;
		/// <summary>
		/// Current stage, 7 to 15. Each value selects which tool trip or container pour counts.
		/// </summary>
		private int step;
		/// <summary>
		/// Tool sub-state: 1 at start, 2 when the tool may be picked and dragged, 3 when the tool
		/// is loaded. It is set to 0 after steps 7, 9 and 10.
		/// </summary>
		private int substep;
		private Vector3 initialToolCoords;
		/// <summary>
		/// Completed trips in the current tool step; reset to 0 whenever step advances.
		/// </summary>
		private int counter;
		private Color alphaModifier;
		private int timer;
		public bool pepperIsPickable;
		public bool saltIsPiclable;
		/// <summary>
		/// Point 1.2 units left of the tool's pivot on x, used as the tool's tip for ingredient
		/// zone tests.
		/// </summary>
		private Vector3 toolTipPosition;
		/// <summary>
		/// Keeps the oil render queue layout from being reapplied every frame after the first.
		/// </summary>
		private bool renderQWasSetForOil;
		/// <summary>
		/// Must be true before any step 7 spoon click is evaluated; nothing in this class raises
		/// it.
		/// </summary>
		public bool oilAnimationDone;

		// Use this for initialization
		void Start ()
		{
			goToSectionB = false;
			animationWasCompleted = false;
			fadeIn = false;
			currentStepAnimationIsOver = false;
			magnetized = false;
			allowForkSound = true;
			pepperIsPickable = false;
			saltIsPiclable = false;
			changeWaterTexture = false;
			// These positions are read once, so moving the objects later does not move the zones
			// the tool tests use.
			pot = GameObject.Find ("pot_hitzone").transform.position;
			SecondaryItemsHitZone = GameObject.Find ("minigame_obj_secondary_7").transform.position;
			hitzone = GameObject.Find ("spot_level_sausage").transform.position;
				
			// Starts at step 7 with substep 1. Tool_7 is neither dragged nor pickable until the
			// oil pour sets substep to 2.
			step = 7;
			substep = 1;
			counter = 0;
			timer = 0;
			// Color is a struct, so the pot's colour is copied, its alpha set to 1, and the copy
			// written back to make the pot fully opaque.
			alphaModifier = GameObject.Find ("pot").renderer.material.color;
			alphaModifier.a = 1f;
			GameObject.Find ("pot").renderer.material.color = alphaModifier;
			secondaryItems = new System.Collections.Generic.List<GameObject>();
			containersItems = new System.Collections.Generic.List<GameObject>();
			// The lists are created just above because PopulateLists only adds to them.
			PopulateLists ();
			OpenWorldGameManager.ContinueTransition ();

			

		}

		/// <summary>
		/// Scans the active GameObjects returned by FindObjectsOfType and sorts them by name
		/// substring. A name containing both substrings lands in both lists. Nothing clears the
		/// lists, so a second call would add every match again.
		/// </summary>
		private void PopulateLists()
		{
		// populating list with secondary objects and containers
				foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)) as GameObject[]) {
					if(go.name.Contains("secondary"))
						{
						secondaryItems.Add (go);
						}
					if(go.name.Contains("container"))
						{
						containersItems.Add (go);
						}
				}
		}	

		// Update is called once per frame
		void Update ()
		{
			// Counts frames since Start.
			timer++;

			if (animationWasCompleted){
								GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_01") as Texture2D;
								animationWasCompleted = false;
				}
			if (changeWaterTexture){
				GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_03") as Texture2D;
				changeWaterTexture = false;
				}
			// Input is handled before the render queue update, so OnSetRenderQueue sees the
			// currentHit chosen in this same frame.
			if (goToSectionB) {
								MixingIngredients ();
								OnSetRenderQueue();
						}
					// Any exception while moving the tool is swallowed so the frame continues.
					try{
						// The spoon follows the cursor only once substep is above 1. The fork
						// follows whenever it is selected.
						if (substep > 1 && currentTool != null && currentTool.name == "minigame_obj_tool_7"){dragPuzzlePiece (currentTool);}
						if (currentTool != null && currentTool.name == "minigame_obj_tool_8") 
							{
						// After each drag the fork's z is pinned to -1, overriding the depth that
						// the grab offset would give.
						dragPuzzlePiece (currentTool); GameObject.Find ("minigame_obj_tool_8").transform.position = new Vector3 (GameObject.Find ("minigame_obj_tool_8").transform.position.x, GameObject.Find ("minigame_obj_tool_8").transform.position.y, -1);}
							}catch{
							}
		}

		/// <summary>
		/// Gives the last clicked container render queue 5 and drops its neighbours to 2 or 3, so
		/// it is drawn after them. It writes sharedMaterial, so every renderer sharing that
		/// material changes too. The oil case runs only once; the others repeat every frame while
		/// their container is currentHit.
		/// </summary>
		private void OnSetRenderQueue(){
			print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + GameObject.Find("minigame_obj_tool_7").renderer.sharedMaterial.renderQueue);
			if(currentHit == GameObject.Find("minigame_obj_container_7_olive_oil") && !renderQWasSetForOil){
				GameObject.Find ("minigame_obj_container_7_olive_oil").renderer.sharedMaterial.renderQueue = 5;
				GameObject.Find ("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_9_basil").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_10_pepper").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_11_salt").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find("minigame_obj_tool_7").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
				renderQWasSetForOil = true;
			}
			if(currentHit == GameObject.Find("minigame_obj_container_8_water")){
				GameObject.Find ("minigame_obj_container_7_olive_oil").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue = 5;
			}
			if(currentHit == GameObject.Find("minigame_obj_container_9_basil")){
				GameObject.Find ("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue = 3;
				GameObject.Find ("minigame_obj_container_9_basil").renderer.sharedMaterial.renderQueue = 5;
			}
			if(currentHit == GameObject.Find("minigame_obj_container_10_pepper")){
				GameObject.Find("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_9_basil").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_10_pepper").renderer.sharedMaterial.renderQueue = 5;
			}
			if(currentHit == GameObject.Find("minigame_obj_container_11_salt")){
				GameObject.Find("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_10_pepper").renderer.sharedMaterial.renderQueue = 2;
				GameObject.Find ("minigame_obj_container_11_salt").renderer.sharedMaterial.renderQueue = 5;
			}
		}

		/// <summary>
		/// Casts a ray from the main camera through the screen point. It returns the first hit only
		/// when that object's name contains minigame_obj. A miss, or any other collider in front,
		/// yields null, so such a collider blocks items behind it.
		/// </summary>
		private GameObject getHitObject (Vector3 pos)
		{
			Ray ray = Camera.main.ScreenPointToRay (pos);
			RaycastHit hit;
					if (Physics.Raycast (ray, out hit) && hit.transform.gameObject.name.Contains ("minigame_obj")) {
							return hit.transform.gameObject;
					}

			return null;
		}

		/// <summary>
		/// Turns the current mouse x and y back into world space at the depth saved in
		/// screenPoint.z, then adds offset. The object keeps its grab point under the cursor
		/// instead of snapping its centre there. For example, an item grabbed 0.3 units right of
		/// the cursor stays 0.3 right as the mouse moves.
		/// </summary>
		private Vector3 getDraggedToPosition ()
		{
			Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 cursorPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;


			return cursorPosition;
		}

		/// <summary>
		/// The third underscore-separated part of the name picks the depth. minigame_obj_tool_7
		/// splits into minigame, obj, tool, 7 and sits exactly at the cursor.
		/// minigame_obj_container_9_basil is moved 1 further along negative z. A name with fewer
		/// than three parts throws, and the callers' catch blocks absorb it.
		/// </summary>
		private void dragPuzzlePiece (GameObject puzzlePiece)
		{
			Vector3 cursorPosition = getDraggedToPosition ();
			if (puzzlePiece.name.Split ('_')[2] != "tool") {
			puzzlePiece.transform.position = cursorPosition + new Vector3(0f,0f, -1f);} else
				{
				puzzlePiece.transform.position = cursorPosition;
				}

		}
	
		/// <summary>
		/// Tolerance test for tool zones and pot drops: x within 1 and y within 0.6, with z
		/// ignored. For example, (4.8, -3.0) against (5.5, -2.6) passes with gaps of 0.7 and 0.4.
		/// Against (4.8, -2.3) it fails on y, because 0.7 is over 0.6.
		/// </summary>
		private bool areVectorsAlmoustEqual (Vector3 vector1, Vector3 vector2)
		{
			if (Mathf.Abs (vector1.x - vector2.x) > 1)
				return false;
			
			if (Mathf.Abs (vector1.y - vector2.y) > 0.6f)
				return false;
			
			return true;
		}

		/// <summary>
		/// Looser square test for container pours: x and y each within 1.5, with z ignored. A gap
		/// of exactly 1.5 still passes.
		/// </summary>
		private bool hitZoneTest (Vector3 vector1, Vector3 vector2)
		{
		if (Mathf.Abs (vector1.x - vector2.x) > 1.5)
				return false;
					
					if (Mathf.Abs (vector1.y - vector2.y) > 1.5)
							return false;
					
					return true;
		}
	
		/// <summary>
		/// Handles one frame in three phases. Mouse-down selects an item or tool, and a held tool
		/// is checked for touching an ingredient zone or the pot. A held button drags a container.
		/// Mouse-up tests each container against the pot, pouring it or sending it home. Tool
		/// progress is judged only on clicks, never during motion. One try spans all phases, so an
		/// exception ends this frame's handling at that point.
		/// </summary>
		private void MixingIngredients ()
		{	
			// Each flag enables its container's collider once and is then cleared.
			if(pepperIsPickable){
				GameObject.Find("minigame_obj_container_10_pepper").collider.enabled = true;
				pepperIsPickable = false;
				}
			if( saltIsPiclable){
				GameObject.Find("minigame_obj_container_11_salt").collider.enabled = true;
				saltIsPiclable = false;
				}

			try{
					if (Input.GetMouseButtonDown (0)) {
							// A click on nothing leaves currentHit null. The pick checks below
							// then throw on its name, and the outer catch skips the rest of this
							// frame, including the offset capture.
							currentHit = getHitObject (Input.mousePosition);



							GameObject.Find ("minigame_obj_container_7_olive_oil").animation.enabled = true;
							GameObject.Find ("minigame_obj_container_8_water").animation.enabled = true;
							GameObject.Find ("minigame_obj_container_9_basil").animation.enabled = true;
							GameObject.Find ("minigame_obj_container_10_pepper").animation.enabled = true;
							GameObject.Find ("minigame_obj_container_11_salt").animation.enabled = true;
					// Steps 7 and 8 share this pick rule. Substep 2 comes from the oil or water
					// pour. The branch also fires on the click that drops a held spoon, so the
					// collider toggle and sound repeat then.
					if (substep == 2 && step == 7 && counter < 3 && currentHit.name == "minigame_obj_tool_7") 
							{	
								currentTool = GameObject.Find ("minigame_obj_tool_7");
								OnSetColliderSize ("big");
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_spoon_pick", 1f, false);
							Screen.showCursor = false;
							}
					if (substep == 2 && step == 8 && counter < 3 && currentHit.name == "minigame_obj_tool_7") 
						{	
								currentTool = GameObject.Find ("minigame_obj_tool_7");
								OnSetColliderSize ("big");
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_spoon_pick", 1f, false);
							Screen.showCursor = false;
						}
					// Fork steps allow up to four clicks on the fork at step 9 and three at steps
					// 10 and 11. The sound plays only while the fork is empty.
					if (step == 9 && counter < 4 && currentHit.name == "minigame_obj_tool_8") 
						{	
								currentTool = GameObject.Find ("minigame_obj_tool_8");
								OnSetColliderSize ("big");
							if(allowForkSound){ GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_spoon_pick", 1f, false); }
							Screen.showCursor = false;
						}
					if (step == 10 && counter < 3 && currentHit.name == "minigame_obj_tool_8") 
						{	
								currentTool = GameObject.Find ("minigame_obj_tool_8");
								OnSetColliderSize ("big");
							if(allowForkSound){ GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_spoon_pick", 1f, false); }
							Screen.showCursor = false;
						}
					if (step == 11 && counter < 3 && currentHit.name == "minigame_obj_tool_8") 
						{	
								currentTool = GameObject.Find ("minigame_obj_tool_8");
								OnSetColliderSize ("big");
							if(allowForkSound){ GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_spoon_pick", 1f, false); }
							Screen.showCursor = false;
						}
				
					// This inner try runs on every click. With no tool selected, currentTool.name
					// throws, and this catch lets the offset capture below still run for container
					// clicks.
					try{ 
						if (currentTool.name == "minigame_obj_tool_7" && step == 7 && oilAnimationDone) {
								// The spoon's tip is taken 1.2 units left of its pivot. The
								// ingredient zone uses the tip, while the pot test uses the pivot.
								toolTipPosition = new Vector3 (currentTool.transform.position.x-1.2f, currentTool.transform.position.y, currentTool.transform.position.z);
								currentTool.renderer.sharedMaterial.renderQueue = 5; 
								if (areVectorsAlmoustEqual (toolTipPosition, GameObject.Find ("cab_hitzone").transform.position)) {
										GameObject.Find ("minigame_obj_tool_7").renderer.material.mainTexture = Resources.Load ("spoon4") as Texture2D;
										GameObject.Find ("minigame_obj_tool_7").renderer.sharedMaterial.renderQueue = 5; 
										GameObject.Find ("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue = 2;
											substep = 3;
								}
				
								// The substep 3 guard means the spoon must be loaded first. Both
								// tests run on one click, so a click with the tip near cab_hitzone
								// and the pivot near pot loads and drops at once.
								if (areVectorsAlmoustEqual (currentTool.transform.position, pot) && substep == 3) {
										// Re-enables the oil and water colliders, and the oil one
										// is disabled again right after. This must come before
										// currentTool is nulled, because OnSetColliderSize reads
										// its collider.
										OnSetColliderSize ("small");
										GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop_1", 1f, false);
										GameObject.Find ("minigame_obj_tool_7").renderer.material.mainTexture = Resources.Load ("spoon2") as Texture2D;
										// Once currentTool is null, Update stops dragging the
										// spoon, so the one-second tween back to its rest spot is
										// not overridden.
										iTween.MoveTo (currentTool, new Vector3 (4.797208f, -3.2f, -2.761889f), 1f);
										GameObject.Find ("minigame_obj_secondary_5").transform.position = new Vector3 (GameObject.Find ("minigame_obj_secondary_5").transform.position.x, GameObject.Find ("minigame_obj_secondary_5").transform.position.y, -0.01999997f);
										currentTool = null;
										substep = 2;
										counter ++;
										Screen.showCursor = true;
										// One trip ends step 7. Substep 0 keeps the spoon
										// unpickable until the water pour on mouse-up sets substep
										// 2.
										if (counter == 1) {
												step++;
												counter = 0;
												substep = 0;
												GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_02") as Texture2D;
												GameObject.Find ("minigame_obj_tool_7").renderer.sharedMaterial.renderQueue = 2;
										}
								}
						
						} 
						if (currentTool.name == "minigame_obj_tool_7" && step == 8 && waterAnimationDone) {
								toolTipPosition = new Vector3 (currentTool.transform.position.x-1.2f, currentTool.transform.position.y, currentTool.transform.position.z);
						
								// Water is drawn at 3 and the spoon at 5, so the spoon appears
								// over the water container.
								GameObject.Find ("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue = 3;
								currentTool.renderer.sharedMaterial.renderQueue = 5; 
								if (areVectorsAlmoustEqual (toolTipPosition, GameObject.Find ("carr_hitzone").transform.position)) {
										GameObject.Find ("minigame_obj_tool_7").renderer.material.mainTexture = Resources.Load ("spoon3") as Texture2D;
										substep = 3;
								}
				
								if (areVectorsAlmoustEqual (currentTool.transform.position, pot) && substep == 3) {
										OnSetColliderSize ("small");
										GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
										GameObject.Find ("minigame_obj_container_8_water").collider.enabled = false;
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop_1", 1f, false);
										GameObject.Find ("minigame_obj_tool_7").renderer.material.mainTexture = Resources.Load ("spoon2") as Texture2D;
										iTween.MoveTo (currentTool, new Vector3 (4.797208f, -3.2f, -2.761889f), 1f);
										currentTool = null;
										substep = 2;
										counter ++;
										Screen.showCursor = true;
										// Step 8 ends after one trip. Substep stays 2 here, but
										// fork picks do not check substep.
										if (counter == 1) {
												step++;
												counter = 0;
												GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_04") as Texture2D;
												GameObject.Find ("minigame_obj_tool_7").renderer.sharedMaterial.renderQueue = 2;
												magnetized = false;
										}
								}
						
						}
						// The tomato step needs two trips. Each drop resets substep to 2, so every
						// trip must reload at tomat_hitzone.
						if (currentTool.name == "minigame_obj_tool_8" && step == 9) {
								currentTool.renderer.sharedMaterial.renderQueue = 5; 
								toolTipPosition = new Vector3 (currentTool.transform.position.x-1.2f, currentTool.transform.position.y, currentTool.transform.position.z);
								if (areVectorsAlmoustEqual (toolTipPosition, GameObject.Find ("tomat_hitzone").transform.position)) {
										allowForkSound = false;
										currentTool.renderer.material.mainTexture = Resources.Load ("fork_tomato") as Texture2D;
										substep = 3;
								}
				
								if (areVectorsAlmoustEqual (currentTool.transform.position, pot) && substep == 3) {
										OnSetColliderSize ("small");
										GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
										GameObject.Find ("minigame_obj_container_8_water").collider.enabled = false;
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop_2", 1f, false);
										allowForkSound = true;
										currentTool.renderer.material.mainTexture = Resources.Load ("fork") as Texture2D;
										iTween.MoveTo (currentTool, new Vector3 (4.771661f, -0.801887f, -1f), 1f);
										currentTool = null;
										substep = 2;
										counter ++;
										Screen.showCursor = true;
										if (counter == 2) {
												step++;
												counter = 0;
												substep = 0;
												GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_05") as Texture2D;
												GameObject.Find ("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
										}
								}
						
						}
						// Same pattern with meat_hitzone: two loaded trips move to step 11 and
						// swap the pot to pot_06.
						if (currentTool.name == "minigame_obj_tool_8" && step == 10) {
								toolTipPosition = new Vector3 (currentTool.transform.position.x-1.2f, currentTool.transform.position.y, currentTool.transform.position.z);
								currentTool.renderer.sharedMaterial.renderQueue = 5; 
								if (areVectorsAlmoustEqual (toolTipPosition, GameObject.Find ("meat_hitzone").transform.position)) {
										allowForkSound = false;
										currentTool.renderer.material.mainTexture = Resources.Load ("fork_meat") as Texture2D;
										substep = 3;
								}
				
								if (areVectorsAlmoustEqual (currentTool.transform.position, pot) && substep == 3) {
										OnSetColliderSize ("small");
										GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
										GameObject.Find ("minigame_obj_container_8_water").collider.enabled = false;
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop_2", 1f, false);
										allowForkSound = true;
										currentTool.renderer.material.mainTexture = Resources.Load ("fork") as Texture2D;
										iTween.MoveTo (currentTool, new Vector3 (4.771661f, -0.801887f, -1f), 1f);
										currentTool = null;
										substep = 2;
										counter ++;
										Screen.showCursor = true;
										if (counter == 2) {
												step++;
												counter = 0;
												substep = 0;
												GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_06") as Texture2D;
												GameObject.Find ("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
										}

								}
						}
				// Unlike the earlier steps, the load test compares the fork's pivot, not the
				// computed tip, with the sausage position cached in Start. One trip finishes it.
				if (currentTool.name == "minigame_obj_tool_8" && step == 11) {
					toolTipPosition = new Vector3 (currentTool.transform.position.x-1.2f, currentTool.transform.position.y, currentTool.transform.position.z);
					currentTool.renderer.sharedMaterial.renderQueue = 5; 
					if (areVectorsAlmoustEqual (currentTool.transform.position, hitzone)) {
						allowForkSound = false;
						currentTool.renderer.material.mainTexture = Resources.Load ("fork_sausage") as Texture2D;
						substep = 3;
					}
					
					if (areVectorsAlmoustEqual (currentTool.transform.position, pot) && substep == 3) {
						OnSetColliderSize ("small");
						GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
						GameObject.Find ("minigame_obj_container_8_water").collider.enabled = false;
						GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop_2", 1f, false);
						allowForkSound = true;
						currentTool.renderer.material.mainTexture = Resources.Load ("fork") as Texture2D;
						iTween.MoveTo (currentTool, new Vector3 (4.771661f, -0.801887f, -1f), 1f);
						currentTool = null;
						substep = 2;
						counter ++;
						Screen.showCursor = true;
						if (counter == 1) {
							step++;
							counter = 0;
							substep = 0;
							GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_07") as Texture2D;
							// Enabling basil's collider opens step 12, where containers replace
							// tools.
							GameObject.Find ("minigame_obj_container_9_basil").collider.enabled = true;
							GameObject.Find ("minigame_obj_tool_8").renderer.sharedMaterial.renderQueue = 2;
						}
						
					}
					
				}
			}catch{
						}


					// Captured on every click that hit something. Update uses it both for dragging
					// containers and for a tool selected on this click.
					if (currentHit != null) {
							screenPoint = Camera.main.WorldToScreenPoint (currentHit.transform.position);
							offset = currentHit.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
					}
			}
			// Only non-tools are dragged here; tools are moved by Update instead.
			if (Input.GetMouseButton (0) && currentHit != null && currentHit.name.Split ('_')[2] != "tool") {
			// merge pentru nu da drag la tool

					dragPuzzlePiece (currentHit);
				// Basil gets its own pick sound; every other container uses the generic one.
				if(!playSoundOnce){
					if(currentHit.name != "minigame_obj_container_9_basil"){
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_pick", 1f, false);
							}
					if(currentHit.name == "minigame_obj_container_9_basil"){
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_basil_pick", 1f, false);
							}
				playSoundOnce = true;
				}
				}
			// Each block below tests a fixed container against the live pot position, not
			// necessarily the one released, and step decides which pour counts. Steps change
			// within this pass, so each block sees any increment made by the block before it.
			if (Input.GetMouseButtonUp (0) && currentHit!= null) {
						// Oil is gated by currentStepAnimationIsOver rather than step. Its pour
						// unlocks both tools and water, sets substep 2 for the spoon, and raises
						// water's draw order.
						if (hitZoneTest (GameObject.Find ("minigame_obj_container_7_olive_oil").transform.position, GameObject.Find ("pot").transform.position) && !currentStepAnimationIsOver) {
							GameObject.Find ("minigame_obj_container_7_olive_oil").animation.Play ();
							GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
							print ("!!!!!!!!!!!!!!!!!!!!!!!!  DISABLE ULEI!!!!!!!!!!!!!!!!!!!!!!!!!");
							GameObject.Find ("minigame_obj_tool_7").collider.enabled = true;
							GameObject.Find ("minigame_obj_tool_8").collider.enabled = true;
							currentStepAnimationIsOver = true;
							substep = 2;
							GameObject.Find("minigame_obj_container_8_water").collider.enabled = true;
							GameObject.Find ("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue = 5;
						} else if (currentHit.name.Split ('_')[2] != "tool"){ 
								iTween.MoveTo (GameObject.Find ("minigame_obj_container_7_olive_oil"), new Vector3 (5.5f, 3.3f, -0.6f), 1f);
						if (currentHit.name != "minigame_obj_container_9_basil") { 
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop", 1f, false);
							playSoundOnce = false;
							}
					}
						// The water pour counts only at step 8. It sets substep 2, which makes the
						// spoon pickable for the step 8 trip.
						if (hitZoneTest (GameObject.Find ("minigame_obj_container_8_water").transform.position, GameObject.Find ("pot").transform.position) && step == 8) {
							GameObject.Find ("minigame_obj_container_8_water").animation.Play ();
							currentStepAnimationIsOver = true;
							substep = 2;
							GameObject.Find ("minigame_obj_container_8_water").collider.enabled = false;
						} else if (currentHit.name.Split ('_')[2] != "tool"){
								iTween.MoveTo (GameObject.Find ("minigame_obj_container_8_water"), new Vector3 (5.884174f, 1f, -0.6f), 1f);
							if (currentHit.name != "minigame_obj_container_9_basil") { 
							playSoundOnce = false;
						}
						}
						// The basil pour counts only at step 12 and moves to step 13.
						// playSoundOnce is set and then cleared in this block, so it ends false.
						if (hitZoneTest (GameObject.Find ("minigame_obj_container_9_basil").transform.position, GameObject.Find ("pot").transform.position) && step == 12) {
						playSoundOnce = true;
							GameObject.Find ("minigame_obj_container_9_basil").animation.Play ();
							GameObject.Find ("Frunzulici").GetComponent<ParticleSystem> ().Play ();
							currentStepAnimationIsOver = true;
						playSoundOnce = false;
							substep = 2;
							step ++;
							GameObject.Find ("minigame_obj_container_9_basil").collider.enabled = false;
						} else if (currentHit.name.Split ('_')[2] != "tool"){ 
								iTween.MoveTo (GameObject.Find ("minigame_obj_container_9_basil"), new Vector3 (3.5f, 4.4f, -0.6f), 1f);
							if (currentHit.name == "minigame_obj_container_9_basil") { 
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_basil_drop", 1f, false);
							playSoundOnce = false;
							}
						}
						// The pepper pour counts only at step 13. Its collider must first be
						// enabled through pepperIsPickable.
						if (hitZoneTest (GameObject.Find ("minigame_obj_container_10_pepper").transform.position, GameObject.Find ("pot").transform.position) && step == 13) {
						playSoundOnce = true;
							GameObject.Find ("minigame_obj_container_10_pepper").animation.Play ();
							GameObject.Find ("Pepper").GetComponent<ParticleSystem> ().Play ();
							currentStepAnimationIsOver = true;
							substep = 2;
							step ++;
							GameObject.Find ("minigame_obj_container_10_pepper").collider.enabled = false;
						} else if (currentHit.name.Split ('_')[2] != "tool"){ 
								iTween.MoveTo (GameObject.Find ("minigame_obj_container_10_pepper"), new Vector3 (1.9f, 0.2f, -0.6f), 1f);
						if (currentHit.name != "minigame_obj_container_9_basil") { 
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop", 1f, false);
							playSoundOnce = false;
						}
						}
						// The salt pour at step 14 is the last: step becomes 15, after which no
						// pour condition matches, and CookingOver runs.
						if (hitZoneTest (GameObject.Find ("minigame_obj_container_11_salt").transform.position, GameObject.Find ("pot").transform.position) && step == 14) {
						playSoundOnce = true;
							GameObject.Find ("minigame_obj_container_11_salt").animation.Play ();
							GameObject.Find ("Salt").GetComponent<ParticleSystem> ().Play ();
							currentStepAnimationIsOver = true;
							substep = 2;
							step ++;
						GameObject.Find ("pot").renderer.material.mainTexture = Resources.Load ("pot_08") as Texture2D;
							GameObject.Find ("minigame_obj_container_11_salt").collider.enabled = false;
						CookingOver();
						} else if (currentHit.name.Split ('_')[2] != "tool"){ 
								iTween.MoveTo (GameObject.Find ("minigame_obj_container_11_salt"), new Vector3 (1.2f, -2.8f, -0.6f), 1f);
						if (currentHit.name != "minigame_obj_container_9_basil") { 
							GameObject.Find ("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop", 1f, false);
							playSoundOnce = false;
						}
						}

			
			}
			}catch{

			}
		}

		/// <summary>
		/// Opens and closes a GUISizer scope each GUI pass with no controls drawn between.
		/// </summary>
		void OnGUI ()
		{
				GUISizer.BeginGUI ();
				
				GUISizer.EndGUI ();
		}

		/// <summary>
		/// Changes no collider size. "big" disables the oil and water colliders so click rays no
		/// longer stop on them; "small" enables them; any other string changes nothing. The cast
		/// reads currentTool first, so it must be set and carry a BoxCollider, or this throws
		/// before toggling.
		/// </summary>
		void OnSetColliderSize (string size)
		{
			BoxCollider currentToolBoxCollider = (BoxCollider)currentTool.collider;
			if(size == "big"){
				GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = false;
				GameObject.Find ("minigame_obj_container_8_water").collider.enabled = false;
				}
				if(size == "small"){
				GameObject.Find ("minigame_obj_container_7_olive_oil").collider.enabled = true;
				GameObject.Find ("minigame_obj_container_8_water").collider.enabled = true;
				}
		}

		/// <summary>
		/// Static, so it needs no instance. It asks the manager on OpenWorldGameManagerHolder for
		/// the end-of-level dialogue with Done, then enables the SetRenderQueue components on the
		/// two dialogue characters and the menu background. A failed Find throws to the caller,
		/// here into MixingIngredients' catch.
		/// </summary>
		public static void CookingOver(){
			GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
			GameObject.Find("DialogueCharacther_Left").GetComponent<SetRenderQueue>().enabled = true;
			GameObject.Find("DialogueCharacther_Right").GetComponent<SetRenderQueue>().enabled = true;
			GameObject.Find("MenuBackGround").GetComponent<SetRenderQueue>().enabled = true;
		}
}
