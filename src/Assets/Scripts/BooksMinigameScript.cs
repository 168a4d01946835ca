/*
 * Runs a drag-and-drop book-sorting minigame. Books sit in three stacks, typed A, B or C by their
 * names, and are dropped into hit zones whose BooksHitZonesComponent holds the placed books in
 * BoxSlotsList. Start finds books and zones by scene name, records each book's start position and
 * each stack's base, then Update drives OnPositionBooks every frame, which handles pick, drag and
 * release. A released book is fitted at the front of a zone, into a gap, at its end, or sent back
 * by OnReturnInitialCoords. OnCheckRemainingBooksPerStack recounts stacks by x position and lowers
 * the NoHit markers, and the game ends when the zones together hold every book.
 */
using UnityEngine;
using System.Collections.Generic;

public class BooksMinigameScript : MonoBehaviour
{
	#region members
	/// <summary>
	/// The book picked at mouse down and moved while dragging; null when nothing is held or after a
	/// GUIBlocker cancel.
	/// </summary>
	private GameObject currentHit;
	/// <summary>
	/// Zone found under the cursor at release; it keeps that value until the next release, so mouse
	/// down still sees the previous zone.
	/// </summary>
	private GameObject currentDummy;
	/// <summary>
	/// Zone under the cursor when a book is picked from outside every stack base; at the next
	/// release the book is removed from it.
	/// </summary>
	private GameObject storedDummy;
	/// <summary>
	/// Only the z of this pick-time screen point is reused, so dragging keeps the book at the depth
	/// where it was picked up.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World offset between the book's origin and the cursor at pick time, so the book doesn't jump
	/// to centre on the cursor.
	/// </summary>
	private Vector3 offset;
	
	/// <summary>
	/// Starting positions of the three NoHit_Book markers read in OnInit; markers are placed
	/// relative to these, one bookHeight lower per book gone from the stack.
	/// </summary>
	private Vector3 NoHitAPosition;
	private Vector3 NoHitBPosition;
	private Vector3 NoHitCPosition;
	
	/// <summary>
	/// Filled by PopulateLists in scene-search order, so an index here isn't tied to the number in
	/// a book's name.
	/// </summary>
	private List<GameObject> BooksList; //all books list
	/// <summary>
	/// Start position of each book, at the same index as BooksList; the reset tween relies on that
	/// pairing.
	/// </summary>
	private List<Vector3> BooksCoordsList;
	private List<GameObject> BooksHitzonesList;//all hit zones for all books
	/// <summary>
	/// One flag per BooksList entry at the same index, cleared on pick and set after a placed
	/// release.
	/// </summary>
	private List<bool> BooksinPositionList;//all books position
	
	private List<GameObject> TempBoxesList;//a temp list for box slots
	
	/// <summary>
	/// Position of the stack's base book; a book counts as in its stack when its x matches this x
	/// to three decimals.
	/// </summary>
	private Vector3 typeABaseCoords;//type A books stack base
	private List<GameObject> TypeABooksList;//type A book stack list
	/// <summary>
	/// Recomputed by OnCheckRemainingBooksPerStack and used to choose the height a returning book
	/// lands at.
	/// </summary>
	private int booksAInStack;//type A books left in stack
	
	
	private Vector3 typeBBaseCoords;//Type b books stack base
	private List<GameObject> TypeBBooksList;//type B book stack list
	private int booksBInStack;//type B books left in stack
	
	private Vector3 typeCBaseCoords;//type C books stack base
	private List<GameObject> TypeCBooksList;
	private int booksCInStack;//type C books left in stack
	/// <summary>
	/// Set to 0 on each release and then used as an index into BooksinPositionList.
	/// </summary>
	private int currentHitZOneIndex;
	/// <summary>
	/// Vertical step between books in a stack, also the distance a NoHit marker moves per missing
	/// book.
	/// </summary>
	private float bookHeight;//height of all books in stack
	private float removedBookStartPosition;
	
	/// <summary>
	/// Set at mouse down for a book taken out of a zone and cleared at release once that zone has
	/// been told.
	/// </summary>
	private bool bookRemovedFromCorrectPosition; //the book was removed from the correct stack
	//minigame variables
	private bool gameWasReseted;
	private int startIndexForSearch;
	/// <summary>
	/// Latch so the finishing animations, sound and level end run only once.
	/// </summary>
	private bool gameWasFinished;
	/// <summary>
	/// After a release this holds the total number of slots across all zones; Update compares it
	/// with BooksList.Count to detect the end.
	/// </summary>
	private int booksInCorrectPosition;
	private bool dragging; //dragging is started
	
	/// <summary>
	/// True when some slot's left edge matches the drop zone's left edge at three decimals, which
	/// blocks a front placement.
	/// </summary>
	private bool firstPositionOccupied;//is occupied first poz
	
	//fixes some logic errors
	private GameObject lastElementInList = null;
	/// <summary>
	/// With lastElementInList, the pair of slots picked by the scan at release; the book may go
	/// into the gap between them.
	/// </summary>
	private GameObject lastElementMinus1InList = null;
	/// <summary>
	/// PopulateLists must run before OnInit, since OnInit adds one flag per entry of BooksList.
	/// </summary>
	void Start(){
		print("@#$%^&*()_{+  "+GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras);
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("CP00L02_amb", 1f, true);//sunet ambiental
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("Minigame_BG_Music_01", true, 1f, true);//bg music
		BooksList = new List<GameObject>();
		BooksCoordsList = new List<Vector3>();
		BooksHitzonesList = new List<GameObject>();
		TypeABooksList = new List<GameObject>();
		TypeBBooksList = new List<GameObject>();
		TypeCBooksList = new List<GameObject>();
		PopulateLists();
		OnInit();
		//****FIND ALL BOOKS NOHIT OBJECTS AND THEN A - B - C types
		for(int i = 0; i < BooksList.Count; i++){
			if(BooksList[i].name.Contains("_A_")){
				TypeABooksList.Add(BooksList[i]);
			}
			if(BooksList[i].name.Contains("_B_")){
				TypeBBooksList.Add(BooksList[i]);
			}
			if(BooksList[i].name.Contains("_C_")){
				TypeCBooksList.Add(BooksList[i]);
			}
		}
		//***** copy the list lengths
		booksAInStack = TypeABooksList.Count;
		booksBInStack = TypeBBooksList.Count;
		booksCInStack = TypeCBooksList.Count;
		
		//***** DEFINE BASE LOCATION objects
		typeABaseCoords = new Vector3(GameObject.Find("Type_A_Book_" + TypeABooksList.Count).transform.position.x, GameObject.Find("Type_A_Book_" + TypeABooksList.Count).transform.position.y, GameObject.Find("Type_A_Book_" + TypeABooksList.Count).transform.position.z);
		typeBBaseCoords = new Vector3(GameObject.Find("Type_B_Book_" + TypeBBooksList.Count).transform.position.x, GameObject.Find("Type_A_Book_" + TypeBBooksList.Count).transform.position.y,  GameObject.Find("Type_A_Book_" + TypeBBooksList.Count).transform.position.z);
		typeCBaseCoords = new Vector3(GameObject.Find("Type_C_Book_" + TypeCBooksList.Count).transform.position.x, GameObject.Find("Type_A_Book_" + TypeCBooksList.Count).transform.position.y,  GameObject.Find("Type_A_Book_" + TypeCBooksList.Count).transform.position.z);

		// Nothing is placed at start, so the reset button shows its inactive texture.
		GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Inactive") as Texture2D;
		GameObject.Find("Reset_Button").renderer.material.renderQueue = 3;
	}
	
	//***** INIT ***** START***
	
	void OnInit(){
		OpenWorldGameManager.ContinueTransition();
		BooksinPositionList = new List<bool>();
		gameWasReseted = false;
		currentHitZOneIndex = 0;
		
		bookHeight = 0.71f;//book heigh in unities
		
		NoHitAPosition = GameObject.Find("NoHit_Book_A").transform.position;
		NoHitBPosition = GameObject.Find("NoHit_Book_B").transform.position;
		NoHitCPosition = GameObject.Find("NoHit_Book_C").transform.position;
		//bools are all false at first list is used to determine position in a dirty way
		for(int i = 0; i < BooksList.Count; i++){
			BooksinPositionList.Add(false);
		}
	}
	
	/// <summary>
	/// Scans every GameObject in the scene: names with "_Book_" that are neither hit zones nor
	/// NoHit markers are books, and names with "HitZone_Book_" are zones.
	/// </summary>
	void PopulateLists(){
		foreach(GameObject obj in FindObjectsOfType(typeof(GameObject)) as GameObject[]){
			if((obj.name.Contains("_Book_")) && (!obj.name.Contains("HitZone_Book_")) && (!obj.name.Contains("NoHit_Book"))){
				BooksList.Add(obj);
			}
			if((obj.name.Contains("HitZone_Book_"))){
				BooksHitzonesList.Add(obj);
			}
		}
		// Start positions are captured here, before any book is moved, so reset can send each book
		// back.
		for(int i = 0; i<BooksList.Count; i++){
			BooksCoordsList.Add(BooksList[i].transform.position);
		}
	}
	//***** INIT ***** END****
	
	private GameObject getHitObject(Vector3 pos)
	{
		// Only the first collider the ray hits matters; anything in front of a book hides it.
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit)){
			// Only objects whose name contains "Type_" can be picked, so zones, markers and the
			// reset button return null.
			if(hit.transform.gameObject.name.Contains("Type_")){
				return hit.transform.gameObject;
			}else return null;

		}
		return null;
	}
	
	private Vector3 getDraggedToPosition()
	{
		// Uses the pick-time depth with the current cursor x and y, so the book moves in a plane
		// parallel to the screen.
		Vector3 curScreenPoint =  new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		return curPosition;
	}
	
	private void dragPuzzlePiece(GameObject puzzlePiece)
	{	
		if(puzzlePiece != null){
			Vector3 newPosition = getDraggedToPosition ();
			// The 0.001 nudge on x shifts the three-decimal text of x, so a picked book that
			// hasn't moved no longer reads as sitting at its stack base.
			puzzlePiece.transform.position = new Vector3(newPosition.x+ 0.001f, newPosition.y, newPosition.z);
		}
	}
	
	/// <summary>
	/// True only when the book is within 2.0 on x and 0.1 on y of the zone and the cursor lies
	/// inside the zone's renderer bounds. For example, a book at (10.5, 3.02) and a zone at (9,
	/// 3.0) give dx 1.5 and dy 0.02, both within limits, so the bounds test decides.
	/// </summary>
	bool areVectorsAlmoustEqual(Vector3 vector1, Vector3 vector2, GameObject receivedHitzone){
		if(Mathf.Abs(vector1.x-vector2.x)>2.0f){
			return false;
		}
		if(Mathf.Abs(vector1.y-vector2.y)>0.1f){
			return false;
		}
		Bounds bounds = receivedHitzone.renderer.bounds;
		// The cursor is projected 30 units in front of the camera; every bounds test in this class
		// uses that depth, so zones must span it.
		if (bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
			return true;
		}
		else return false;
	}
	
	/// <summary>
	/// Runs each frame from Update; press, drag and release are separate checks, so one frame can
	/// run more than one.
	/// </summary>
	void OnPositionBooks(){
		
		if(Input.GetMouseButtonDown(0))
		{
			// Cleared on each press so the front-slot test at release starts from false.
			firstPositionOccupied = false;
			currentHit = getHitObject(Input.mousePosition);
			
			if(currentHit != null ){
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_shoe_pick", 1f, false);
				screenPoint = Camera.main.WorldToScreenPoint(currentHit.transform.position);
				offset = currentHit.transform.position-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
				
				dragging= true;//dragging started
				//search in the book list for the selected book and take it off from the book position list
				
				for(int i =0; i < BooksList.Count; i++){
					// Books are matched by name, so names must be unique for the right flag to
					// clear.
					if(currentHit.transform.name == BooksList[i].transform.name) {
						// This changes sharedMaterial, so every renderer sharing the material
						// moves to render queue 10 while dragging.
						currentHit.renderer.sharedMaterial.renderQueue = 10;
						//get the stored dummy to make the self book removal
						if(currentHit.transform.position.x != typeABaseCoords.x){
							if(currentHit.transform.position.x != typeBBaseCoords.x){
								if(currentHit.transform.position.x != typeCBaseCoords.x){
									//a book is removed from somewhere so first take it out
									for(int j =0; j <BooksHitzonesList.Count;j++){
										// If several zones contain the cursor, the last one in the
										// list wins.
										Bounds bounds = BooksHitzonesList[j].renderer.bounds;
										if (bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
											storedDummy = BooksHitzonesList[j];
										}
									}
									bookRemovedFromCorrectPosition = true;
									try{
									// currentDummy here is the zone from the last release; any
									// exception from this call is swallowed by the empty catch.
									currentDummy.GetComponent<BooksHitZonesComponent>().OnRemoveBook(currentHit);}catch{}
									}
							}
						}
						
						BooksinPositionList[i] = false;
					}
				}
			}
			
			// Moves the book to the cursor in the same frame it is pressed.
			dragPuzzlePiece(currentHit);
		}
		
		if(dragging){
			dragPuzzlePiece(currentHit);
			currentHit.renderer.sharedMaterial.renderQueue = 10;
			
			//if the mouse is over GUIBlocker return to the initial coords
			Bounds bounds = GameObject.Find("GUIBlocker").renderer.bounds;
			// Entering the GUIBlocker bounds cancels the drag. OnReturnInitialCoords runs before
			// currentHit is nulled because it reads currentHit, and with currentHit null the
			// release branch then does nothing.
			if (bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
				OnReturnInitialCoords();
				dragging = false;
				currentHit = null;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			if(currentHit != null){
				dragging = false;
				
				//take the dummy
				for(int i = 0; i<BooksHitzonesList.Count; i++){
					Bounds bounds = BooksHitzonesList[i].renderer.bounds;
					if (bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
						currentDummy = BooksHitzonesList[i];
					}
				}
				//check it
				bool areInRange = false;
				currentHitZOneIndex = 0;
				Vector3 saveCurrentDummyPosition = new Vector3();
				for(int i = 0; i<BooksHitzonesList.Count; i++){
					Bounds bounds = BooksHitzonesList[i].renderer.bounds;
					if (bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
						currentDummy = BooksHitzonesList[i];
					}
					
					if(areVectorsAlmoustEqual(currentHit.transform.position, BooksHitzonesList[i].transform.position, BooksHitzonesList[i])){
						Bounds hitZone5Bounds = GameObject.Find("HitZone_Book_5").renderer.bounds;
						if (hitZone5Bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
							if(GameObject.Find("HitZone_Book_8").GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count>0)
							{
								areInRange = true;
								saveCurrentDummyPosition = BooksHitzonesList[i].transform.position;
							}else{
								areInRange = false;
							}
						}else{
							areInRange = true;
							saveCurrentDummyPosition = BooksHitzonesList[i].transform.position;
						}
					}
				}
				//special case book left with the empty list
				
				if(bookRemovedFromCorrectPosition == true)
				{
					try{
					bookRemovedFromCorrectPosition = false;
					storedDummy.GetComponent<BooksHitZonesComponent>().removedBookWidth = currentHit;
					storedDummy.GetComponent<BooksHitZonesComponent>().bookRemovedFromThis = true;
					storedDummy.GetComponent<BooksHitZonesComponent>().OnRemoveBook(currentHit);
					}catch{}
				}
				
				if(areInRange){
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_shoe_drop", 1f, false);
					//check to put it back to the place where it was started
					currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
					try{
					// For each adjacent pair, the slot with the larger x becomes lastElementInList
					// and the other lastElementMinus1InList, so the last pair examined wins. For
					// example, slots at x 1, 3 and 5 leave 5 and 3.
					for(int i = 0; i < currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count; i++){
						if(currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i+1].transform.position.x > currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i].transform.position.x){
							lastElementInList = currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i+1];
							lastElementMinus1InList = currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i];
						}else{
							lastElementInList = currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i];
							lastElementMinus1InList = currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i+1];
						}
					}
					}catch{}
					//store the list and count the remaining books counters and set the new values at the end of this mess
					
					TempBoxesList = new List<GameObject>();
					TempBoxesList = currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList;
					
					// Recount before placement, so stack counts reflect the book having left its
					// stack.
					OnCheckRemainingBooksPerStack();
					
					for(int i = 0; i < currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count; i++)
					{
						// Compares left edges as three-decimal text. For example, a slot centred
						// at 2.5 with width 1 and a zone centred at 4 with width 4 both give
						// 2.000, so the first position is occupied.
						if(((currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i].transform.position.x - currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList[i].renderer.bounds.size.x/2.0f)).ToString("F3") == (currentDummy.transform.position.x - currentDummy.renderer.bounds.size.x/2.0f).ToString("F3")){
							firstPositionOccupied = true;
						}
					}
					
					
					//first case -> list is null
					if(currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count == 0){//add it
						if( (currentDummy.renderer.bounds.size.x+0.2f) >= currentHit.renderer.bounds.size.x)//limit for avoid exceeding the current hit zone size
						{
							currentHit.transform.position = new Vector3(currentDummy.transform.position.x-currentDummy.renderer.bounds.size.x/2.0f+currentHit.renderer.bounds.size.x/2.0f,saveCurrentDummyPosition.y, currentHit.transform.position.z);
							currentDummy.GetComponent<BooksHitZonesComponent>().BooksHitZonesCustomConstructor(currentHit);
						}else{
							OnReturnInitialCoords();
						}
						print("LISTA GOALA");
						
					}else{//if its not null then look 
							
							// boxSlotsList is the zone's own list, not a copy, so it sees any
							// change the component makes.
							List<GameObject> boxSlotsList = new List<GameObject>();
							boxSlotsList = currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList;//return boxes from current hitzone
							
							//if your hitzone it was dropped has something in it and has enough space for the hit append it at the beginning
								
							for(int i =0; i < BooksHitzonesList.Count; i++){
								BooksHitzonesList[i].GetComponent<BooksHitZonesComponent>().BubbleSort();
							}
							
							// Front gap: the distance from the zone's left edge to the first
							// slot's left edge. For example, a zone edge at 2.0 and a first slot
							// edge at 3.5 give a gap of 1.5, so a book of width 1.2 fits centred
							// at 2.6, unless the first position is flagged occupied.
							if(currentHit.renderer.bounds.size.x
							<= 
							boxSlotsList[0].transform.position.x - boxSlotsList[0].renderer.bounds.size.x/2.0f
							-
							(currentDummy.transform.position.x - currentDummy.renderer.bounds.size.x/2.0f) && (!firstPositionOccupied))
							{
								
								print("TEST PRIMA POZITIE");
									currentHit.transform.position = new Vector3(currentDummy.transform.position.x - currentDummy.renderer.bounds.size.x/2.0f + currentHit.renderer.bounds.size.x/2.0f, currentDummy.transform.position.y, currentHit.transform.position.z);
									currentDummy.GetComponent<BooksHitZonesComponent>().BooksHitZonesCustomConstructor(currentHit);
							}else{
								
								currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
								
							//if it was removed from here and if it has more at least 2 objects in list and the last 2 objects are having enough distance
							//between them put it between
							if((currentDummy.GetComponent<BooksHitZonesComponent>().bookRemovedFromThis) && (currentDummy.GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count>1)){
								print("TEST DUPA PRIMUL ELEMENT");
								currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
								
								// Gap between lastElementMinus1InList's right edge and
								// lastElementInList's left edge. For example, centres 3 and 5.5,
								// both width 1, give 5.0 - 3.5 = 1.5.
								if(currentHit.renderer.bounds.size.x
									<= lastElementInList.transform.position.x
									- lastElementInList.renderer.bounds.size.x/2.0f
									- (lastElementMinus1InList.transform.position.x 
										+  lastElementMinus1InList.renderer.bounds.size.x/2.0f))
								{
									
									print("INCAPE INTRE N si N+1");
									
									currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
									currentHit.transform.position = new Vector3(lastElementMinus1InList.transform.position.x + lastElementMinus1InList.renderer.bounds.size.x/2.0f + currentHit.renderer.bounds.size.x/2.0f, lastElementMinus1InList.transform.position.y, currentHit.transform.position.z);
									currentDummy.GetComponent<BooksHitZonesComponent>().BooksHitZonesCustomConstructor(currentHit);
								}else{
								//else put it to the end
								currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
							
								print("NU INCAPE"+lastElementInList);
									// End gap: from the right edge of lastElementInList to the
									// zone's right edge; if it fits, the book goes right of the
									// list's final entry, otherwise it returns to its stack.
									if(currentDummy.transform.position.x + currentDummy.renderer.bounds.size.x/2.0f
										- (lastElementInList.transform.position.x 
											+ lastElementInList.renderer.bounds.size.x/2.0f) >= currentHit.renderer.bounds.size.x){
										currentHit.transform.position = new Vector3(boxSlotsList[boxSlotsList.Count-1].transform.position.x + boxSlotsList[boxSlotsList.Count-1].renderer.bounds.size.x/2.0f + currentHit.renderer.bounds.size.x/2.0f, boxSlotsList[boxSlotsList.Count-1].transform.position.y, currentHit.transform.position.z);
										currentDummy.GetComponent<BooksHitZonesComponent>().BooksHitZonesCustomConstructor(currentHit);
									}else{
										OnReturnInitialCoords();
									}
								}
							}else{
									currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
									print(4);
								// Same end-gap test but with strict greater-than. For example, a
								// zone right edge at 10, a last slot edge at 8.8 and a book of
								// width 1.2 give 1.2, not greater, so the book goes back.
								if( (currentDummy.transform.position.x +   currentDummy.renderer.bounds.size.x/2.0f
									- (boxSlotsList[boxSlotsList.Count-1].transform.position.x +
										boxSlotsList[boxSlotsList.Count-1].renderer.bounds.size.x/2.0f)) > currentHit.renderer.bounds.size.x){
									print("TEST LA CAPAT");
									
									currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
									currentHit.transform.position = new Vector3(boxSlotsList[boxSlotsList.Count-1].transform.position.x + boxSlotsList[boxSlotsList.Count-1].renderer.bounds.size.x/2.0f + currentHit.renderer.bounds.size.x/2.0f, boxSlotsList[boxSlotsList.Count-1].transform.position.y, currentHit.transform.position.z);
									currentDummy.GetComponent<BooksHitZonesComponent>().BooksHitZonesCustomConstructor(currentHit);
								}else{
									print("NU INCAPE NICAIERI ASA CA SE RESETEAZA");
									
									currentDummy.GetComponent<BooksHitZonesComponent>().BubbleSort();
									OnReturnInitialCoords();
								}
							}
								
						}
						
					}
					
					// Marks the released book's flag by name, after the placement branch above, so
					// the flag is set even when the book was sent back.
					BooksinPositionList[currentHitZOneIndex] = true;
					for(int i =0; i<BooksList.Count; i++){
						if(currentHit.transform.name == BooksList[i].transform.name) {
							BooksinPositionList[i] = true;
							
						}
					}
						// Recount after placement so markers and counts match the new layout.
						OnCheckRemainingBooksPerStack();
						
						// Total slots across all zones; with none, the reset button is disabled
						// and shown inactive, otherwise enabled and active.
						for(int i = 0; i < BooksHitzonesList.Count; i++){
							booksInCorrectPosition += BooksHitzonesList[i].GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count;
						}
						if(booksInCorrectPosition == 0){
							GameObject.Find("Reset_Button").collider.enabled = false;
							GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Inactive") as Texture2D;
						}else{
							GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Active") as Texture2D;
							GameObject.Find("Reset_Button").collider.enabled = true;
						}
						
						currentHit.renderer.sharedMaterial.renderQueue = 2;
						// Recomputed from zero, so after the release this holds the true total
						// that Update checks for the end.
						booksInCorrectPosition = 0;
						for(int i = 0; i < BooksHitzonesList.Count; i++){
							booksInCorrectPosition += BooksHitzonesList[i].GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count;
						}
						
				}else{
					// No zone accepted the drop: the reset button state is still refreshed, the
					// counter is zeroed, and the book is sent back.
					for(int i = 0; i < BooksHitzonesList.Count; i++){
							booksInCorrectPosition += BooksHitzonesList[i].GetComponent<BooksHitZonesComponent>().BoxSlotsList.Count;
						}
						if(booksInCorrectPosition == 0){
							GameObject.Find("Reset_Button").collider.enabled = false;
							GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Inactive") as Texture2D;
						}else{
							GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Active") as Texture2D;
							GameObject.Find("Reset_Button").collider.enabled = true;
						}
						booksInCorrectPosition = 0;
					OnReturnInitialCoords();
				}
			}
		}
	}
	
	/// <summary>
	/// Needs currentHit set. The book is tweened to the top of its own stack over 0.15 s unless its
	/// x already matches the base at three decimals, and when the tween completes
	/// OnCheckRemainingBooksPerStack recounts. The Lib collider is enabled while the book moves and
	/// disabled again by that recount.
	/// </summary>
	void OnReturnInitialCoords(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_shoe_wrong", 1f, false);
		Vector3[] lerpPathToBase = new Vector3[2];
		
		OnCheckRemainingBooksPerStack();
		
		if(currentHit.transform.name.Contains("_A_")){//deci putem lua cutia de tip A la urmatoarea pozitie disponibila
			Vector3 testCoords = currentHit.transform.position;
			if(testCoords.x.ToString("F3") != typeABaseCoords.x.ToString("F3")){//de exemplu daca cutia  este pe poz 'x' cu exceptia baza de start
				//return it
				GameObject.Find("Lib").GetComponent<Collider>().enabled = true;
				// Target height is the base y plus one bookHeight per book still on the stack. For
				// example, base y 1.0 with 4 books gives 1.0 + 4 × 0.71 = 3.84.
				lerpPathToBase[0] = new Vector3(typeABaseCoords.x, typeABaseCoords.y+booksAInStack*bookHeight, currentHit.transform.position.z);
				lerpPathToBase[1] = new Vector3(typeABaseCoords.x, typeABaseCoords.y+booksAInStack*bookHeight, currentHit.transform.position.z);
				iTween.MoveTo(currentHit, iTween.Hash("path", lerpPathToBase,"time", 0.15f,"easetype","easeInOutElastic", "movetopath", true, "oncomplete", "OnCheckRemainingBooksPerStack", "oncompletetarget", gameObject));
			}
		}
		if(currentHit.transform.name.Contains("_B_")){
			Vector3 testCoords = currentHit.transform.position; 
			if(testCoords.x.ToString("F3") != typeBBaseCoords.x.ToString("F3")){
				GameObject.Find("Lib").GetComponent<Collider>().enabled = true;
				// Type B lands two steps lower than the count gives, using booksBInStack - 2.
				lerpPathToBase[0] = new Vector3(typeBBaseCoords.x,typeBBaseCoords.y+(booksBInStack-2)*bookHeight, currentHit.transform.position.z);
				lerpPathToBase[1] = new Vector3(typeBBaseCoords.x,typeBBaseCoords.y+(booksBInStack-2)*bookHeight, currentHit.transform.position.z);
				iTween.MoveTo(currentHit, iTween.Hash("path", lerpPathToBase,"time", 0.15f,"easetype","easeInOutElastic", "movetopath", true, "oncomplete", "OnCheckRemainingBooksPerStack", "oncompletetarget", gameObject));
			}
		}
		if(currentHit.transform.name.Contains("_C_")){
			Vector3 testCoords = currentHit.transform.position;
			if(testCoords.x.ToString("F3") != typeCBaseCoords.x.ToString("F3")){
				GameObject.Find("Lib").GetComponent<Collider>().enabled = true;
				// Type C lands one step lower, using booksCInStack - 1.
				lerpPathToBase[0] = new Vector3(typeCBaseCoords.x, typeCBaseCoords.y+(booksCInStack-1)*bookHeight, currentHit.transform.position.z);
				lerpPathToBase[1] = new Vector3(typeCBaseCoords.x, typeCBaseCoords.y+(booksCInStack-1)*bookHeight, currentHit.transform.position.z);
				iTween.MoveTo(currentHit, iTween.Hash("path", lerpPathToBase,"time", 0.15f,"easetype","easeInOutElastic", "movetopath", true, "oncomplete", "OnCheckRemainingBooksPerStack", "oncompletetarget", gameObject));
			}
		}
	}
	
	/// <summary>
	/// Counts, per type, the books whose x matches the stack base as three-decimal text. Each NoHit
	/// marker then drops one bookHeight per missing book; for example 7 A books with 5 on the stack
	/// lower NoHit_Book_A by 2 × 0.71 = 1.42.
	/// </summary>
	void OnCheckRemainingBooksPerStack(){
		//for the no slide thing
			GameObject.Find("Lib").GetComponent<Collider>().enabled = false;
		try{
			// currentHit can be null here, after a cancel or when called from a tween's
			// oncomplete, and the catch absorbs that.
			currentHit.renderer.sharedMaterial.renderQueue = 2;}
			catch{}
		booksAInStack = 0;
		for(int i =0; i < TypeABooksList.Count; i++){
			Vector3 bookPosition = TypeABooksList[i].transform.position;
			if(bookPosition.x.ToString("F3") == typeABaseCoords.x.ToString("F3")){
				booksAInStack++;
			}
		}
		
		booksBInStack = 0;
		for(int i =0; i < TypeBBooksList.Count; i++){
			Vector3 bookPosition = TypeBBooksList[i].transform.position;
			if(bookPosition.x.ToString("F3") == typeBBaseCoords.x.ToString("F3")){
				booksBInStack++;
			}
		}
		
		booksCInStack = 0;
		for(int i =0; i < TypeCBooksList.Count; i++){
			Vector3 bookPosition = TypeCBooksList[i].transform.position;
			if(bookPosition.x.ToString("F3") == typeCBaseCoords.x.ToString("F3")){
				booksCInStack++;
			}
		}
		
		GameObject.Find("NoHit_Book_A").transform.position = new Vector3(NoHitAPosition.x, NoHitAPosition.y - (TypeABooksList.Count - booksAInStack)*bookHeight, NoHitAPosition.z);
		GameObject.Find("NoHit_Book_B").transform.position = new Vector3(NoHitBPosition.x, NoHitBPosition.y - (TypeBBooksList.Count - booksBInStack)*bookHeight, NoHitBPosition.z);
		GameObject.Find("NoHit_Book_C").transform.position = new Vector3(NoHitCPosition.x, NoHitCPosition.y - (TypeCBooksList.Count - booksCInStack)*bookHeight, NoHitCPosition.z);
	}
	
	/// <summary>
	/// Each frame: book input first, then the reset button only while its collider is enabled, then
	/// the finish check.
	/// </summary>
	void Update(){
		OnPositionBooks();
		if(GameObject.Find("Reset_Button").collider.enabled){
			OnResetButton();
		}
		Bounds bounds = GameObject.Find("HitZone_Book_1").renderer.bounds;
		if (bounds.Contains(GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,30f)))){
		}
		
		//extra keys
		if(Input.GetKeyDown(KeyCode.U)){
			// The U key ends the level through the same dialogue call as a finished game.
			GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");		//go back to world
		}
		if(Input.GetKeyDown(KeyCode.R)){
		} 
		//extra keys end
		
		if((booksInCorrectPosition == BooksList.Count)&&(!gameWasFinished)){
			
			gameWasFinished = true;
			GameObject.Find("Mech_Roata 01").animation.Play();
			GameObject.Find("Mech_Roata 01a").animation.Play();
			GameObject.Find("Mech_Roata 02").animation.Play();
			GameObject.Find("Mech_Roata 02a").animation.Play();
			GameObject.Find("Mech_Roata 03").animation.Play();
			GameObject.Find("Mech_Roata 03a").animation.Play();
			GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Arrange_the_books_opendoor", 1f, false);
			
			if(!GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras){
				GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
			}else{
				GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras=false;
				GameObject.Find("Main Camera").GetComponent<DelayForMinigameInExtras>().DelayMinigame(4.0f);
				print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>  GATA JOCU    <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
			}
		}
	}
	
	/// <summary>
	/// Public entry that ends the level with the same "Done" dialogue used by the U key and the
	/// finish check.
	/// </summary>
	public void FinishLevel(){
		GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
	}
	
	/// <summary>
	/// Hover switches the button texture. A click tweens every book back to its BooksCoordsList
	/// position, and OnResetMask runs once per finished tween. Zones are cleared by the names
	/// HitZone_Book_1 to HitZone_Book_N, so zones must be numbered from 1 with no gaps. The button
	/// is then disabled until a later placement enables it again, and the empty catch absorbs any
	/// exception.
	/// </summary>
	void OnResetButton(){
		try{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit)){
			if(hit.transform.name == "Reset_Button"){
				GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Hover") as Texture2D;
				if(Input.GetMouseButtonDown(0))//pressed the button
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
					GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Click") as Texture2D;
				
					for(int i =0; i < BooksList.Count ; i++){
						Vector3[] lerpPathToBase = new Vector3[2];	
						
						
						lerpPathToBase[0] = BooksCoordsList[i];
						lerpPathToBase[1] = BooksCoordsList[i];
						
						iTween.MoveTo(BooksList[i], iTween.Hash("path", lerpPathToBase,"time", 0.15f,"easetype","linear", "movetopath", true, "oncomplete", "OnResetMask", "oncompletetarget", gameObject));
						
					}
					
					for(int i = 0; i < BooksHitzonesList.Count; i++){
						GameObject.Find("HitZone_Book_"+(i+1)).GetComponent<BooksHitZonesComponent>().BoxSlotsList = new List<GameObject>();
					}
					gameWasReseted = true;
					
					GameObject.Find("Lib").GetComponent<Collider>().enabled = false;
					GameObject.Find("Reset_Button").collider.enabled = false;
					
					GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Inactive") as Texture2D;;
				}	
			}else{
				// Any other object under the cursor restores the active texture.
				GameObject.Find("Reset_Button").renderer.material.mainTexture = Resources.Load("Texture_ResetButton_Active") as Texture2D;
			}
		}
		}catch{}
	}
	/// <summary>
	/// Sets the stack counts to 7, 5 and 6 and moves each NoHit marker by its list count minus that
	/// number, times bookHeight; with exactly 7 type A books the A marker returns to its start.
	/// </summary>
	void OnResetMask(){
		
		booksAInStack = 7;
		booksBInStack = 5;
		booksCInStack = 6;
		
		GameObject.Find("NoHit_Book_A").transform.position = new Vector3(NoHitAPosition.x, NoHitAPosition.y + ((TypeABooksList.Count)-7)*bookHeight, NoHitAPosition.z);
		GameObject.Find("NoHit_Book_B").transform.position = new Vector3(NoHitBPosition.x, NoHitBPosition.y + (TypeBBooksList.Count-5)*bookHeight, NoHitBPosition.z);
		GameObject.Find("NoHit_Book_C").transform.position = new Vector3(NoHitCPosition.x, NoHitCPosition.y + (TypeCBooksList.Count-6)*bookHeight, NoHitCPosition.z);
	}
	#endregion
}
