/*
 * Drag-and-drop shoe matching. Every frame, OnPositionShoes picks a Shoe_ object under the mouse
 * and drags it at a fixed depth and offset. On release it checks whether the shoe lies within one
 * unit of a Hitzone_ whose second and third name parts match its own. Start records the starting
 * positions of shoes and zones, so OnRestoreCoords can put them back after a wrong drop or a drag
 * onto the GUIBlocker. Once every shoe is locked, the level ends through OpenWorldGameManager, or
 * through a delayed return when launched from extras.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShoesMinigame : MonoBehaviour {
	
	/// <summary>
	/// These are parallel lists: ShoesToReturnCoordsList[i] belongs to ShoesList[i], and
	/// HitZonesInitialCoordsList[i] belongs to ShoesHitZonesList[i]. Both pairings rely on the
	/// order filled in PopulateLists.
	/// </summary>
	private List<GameObject> ShoesHitZonesList;
	private List<GameObject> ShoesList;
	private List<Vector3> ShoesToReturnCoordsList;
	private List<Vector3> HitZonesInitialCoordsList;

	
	private GameObject currentDummy;
	private GameObject currentHit; 
	
	
	/// <summary>
	/// This is the picked shoe's screen position; its z keeps the drag at the shoe's original
	/// camera depth.
	/// </summary>
	private Vector3 screenPoint;

    /// <summary>
    /// The world-space gap between the shoe and the click point, added back while dragging so the
    /// shoe does not jump its centre onto the cursor.
    /// </summary>
    private Vector3 offset;
	
	private Vector3 localToReturn;
	
	/// <summary>
	/// The count of shoes locked onto their matching zone; reaching ShoesList.Count ends the game.
	/// </summary>
	private int shoesInCorrectPosition;
	private bool inPosition;
	
	private bool dragging;
	
	// Use this for initialization
	void Start () {
		
		OpenWorldGameManager.ContinueTransition();
		
		
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("CP00L01_amb", 1, true);
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddLoopSound("Minigame_BG_Music_01", true, 1f, true);
		
		ShoesHitZonesList = new List<GameObject>();
		ShoesList = new List<GameObject>();
		ShoesToReturnCoordsList = new List<Vector3>();
		localToReturn = new Vector3();
		HitZonesInitialCoordsList = new List<Vector3>();
		
		
		this.PopulateLists();
		
		for(int i=0; i < ShoesHitZonesList.Count; i++)
		{
			HitZonesInitialCoordsList.Add(ShoesHitZonesList[i].transform.position);
		}
		
	}
	
	
	private void PopulateLists() {
		// Scans every active GameObject by name. An object whose name holds both Hitzone_ and
		// Shoe_ would be added to both lists.
		UnityEngine.Object[] all_objects = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
        
		foreach (GameObject go in all_objects)
        {
			if(go.name.Contains("Hitzone_"))
			{
				ShoesHitZonesList.Add(go);
			}

			if(go.name.Contains("Shoe_"))
			{
				ShoesList.Add(go);
			}
        }
		
		// Start positions are taken here, before any drag, so OnRestoreCoords can send shoes home.
		for(var i=0; i < ShoesList.Count; i++){
			ShoesToReturnCoordsList.Add(ShoesList[i].transform.position);
		}
	}
	
	private GameObject getHitObject(Vector3 pos){
 		var ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		
  		// Only the first collider the ray hits counts, and only if its name contains Shoe_;
  		// anything else in front gives null.
  		if(Physics.Raycast(ray, out hit) && hit.transform.gameObject.name.Contains("Shoe_")){
		
    		return hit.transform.gameObject;
  		}else{
			return null;
		}
	}
	
	private Vector3 getDraggedToPosition(){
		
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		var curPosition = Camera.main.ScreenToWorldPoint(position) + offset;
		return curPosition;
	}
	
    void dragPuzzlePiece(GameObject puzzlePiece) {
		
		
		Vector3 curPosition = getDraggedToPosition();
		
		
				puzzlePiece.transform.position = curPosition;
				
    }
	
		/// <summary>
		/// Compares only x and y, each within 1 unit inclusive, and ignores z. For example, (2,3,0)
		/// and (2.8,4,5) are equal here, but (2,3,0) and (3.5,3,0) are not.
		/// </summary>
		private bool areVectorsAlmoustEqual(Vector3 vector1, Vector3 vector2)
		{
			if(Mathf.Abs(vector1.x - vector2.x) > 1)
			{
				return false;
			}
			if(Mathf.Abs(vector1.y - vector2.y) > 1)
			{
				return false;
			}
			return true;
		}
	
	private void OnPositionShoes()
	{
		// Any exception raised during the frame is caught and discarded, so the rest of that frame
		// is skipped and Update tries again next frame.
		try{
		if(Input.GetMouseButtonDown(0))
		{
			
				inPosition=false;
				
			
				
			// Each new press clears inPosition and replaces currentHit, setting it to null on a
			// miss.
			currentHit = getHitObject(Input.mousePosition);		
			
			if(currentHit!= null)
			{
				dragging=true;
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_shoe_pick", 1, false);
				screenPoint = Camera.main.WorldToScreenPoint(currentHit.transform.position);
		 		offset = currentHit.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		
				// Name parts 1 and 2 form the shoe's key; for example, Shoe_A_1 loads
				// Texture_A_1_picked. A name with fewer than three parts throws, and the catch
				// swallows it.
				String currentHitString = "Texture_" +  currentHit.name.Split('_')[1] + "_" + currentHit.name.Split('_')[2] + "_picked";
				currentHit.renderer.material.mainTexture = Resources.Load(currentHitString) as Texture2D;
			
					dragPuzzlePiece(currentHit);
				
			
				for(int i=0; i < ShoesHitZonesList.Count; i++)
				{
					// Zones whose key differs from the held shoe's are parked at (1111,1111,1111),
					// so on release only the matching zone can be near.
					if(currentHit.name.Split('_')[1]+"_"+currentHit.name.Split('_')[2] != ShoesHitZonesList[i].name.Split('_')[1]+"_"+ShoesHitZonesList[i].name.Split('_')[2])
					{
						ShoesHitZonesList[i].transform.position = new Vector3(1111f, 1111f, 1111f);
					}
				}
			}
		}
		
		if(Input.GetMouseButton(0) && currentHit != null)
		{
			dragPuzzlePiece(currentHit);
			// This changes the renderQueue of the shared material, so it affects every renderer
			// using it; release sets it back to 2.
			currentHit.renderer.sharedMaterial.renderQueue = 5;
		}
		
		// While dragging, the cursor is projected 30 units into the scene and tested against the
		// GUIBlocker bounds. Entering those bounds cancels the drag and sends the shoe home.
		if(dragging){
				dragPuzzlePiece(currentHit);
				currentHit.renderer.sharedMaterial.renderQueue = 5;
				Bounds enclosedArea = GameObject.Find("GUIBlocker").renderer.bounds;
			
				if(enclosedArea.Contains( GameObject.Find("Main Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 30)) ) )
			
			{
				OnRestoreCoords();
				dragging = false;
				currentHit = null;
			}
			}
		
		if(Input.GetMouseButtonUp(0) && currentHit!=null)
		{
			dragging = false;
			currentHit.renderer.sharedMaterial.renderQueue = 2;
			for(int z =0; z < ShoesHitZonesList.Count; z++)
				{
					// Every zone is checked and the last near one wins; with non-matching zones
					// parked, normally only the matching zone qualifies.
					if(areVectorsAlmoustEqual(currentHit.transform.position,  ShoesHitZonesList[z].transform.position))
					{
						inPosition = true;
						currentDummy = ShoesHitZonesList[z];
					}
				}
			
			if(inPosition)
			{
				if((currentHit.transform.name.Split('_')[1] == currentDummy.transform.name.Split('_')[1]))
				{
					if((currentHit.transform.name.Split('_')[2] == currentDummy.transform.name.Split('_')[2]))
					{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_shoe_drop", 1, false);
						// The shoe takes the zone's x and y but keeps its own z. Its collider is
						// disabled, so later raycasts cannot pick it again, and the zones return
						// to their starting spots.
						currentHit.transform.position = new Vector3(currentDummy.transform.position.x, currentDummy.transform.position.y, currentHit.transform.position.z);
						currentHit.collider.enabled = false;
						shoesInCorrectPosition++;
						
						for(int i=0; i < HitZonesInitialCoordsList.Count; i++)
						{
							ShoesHitZonesList[i].transform.position = new Vector3(HitZonesInitialCoordsList[i].x, HitZonesInitialCoordsList[i].y, HitZonesInitialCoordsList[i].z);
						}
						
					}
				}else{
					OnRestoreCoords();
				}
			}else{
				OnRestoreCoords();
			}
			
			
			
			// This is checked on every release, so the game ends on the release that locks the
			// last shoe.
			if(shoesInCorrectPosition == ShoesList.Count)
			{
				print(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>  GATA JOCU   <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
				// When the game was not started from extras, FinishLevel shows the end dialogue.
				// Otherwise the flag is cleared and DelayForMinigameInExtras is called with 2.
				if(GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras == false)
				{
					FinishLevel();
				} else {
					GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().minigameStartedFromExtras = false;
					GameObject.Find("Main Camera").GetComponent<DelayForMinigameInExtras>().DelayMinigame(2);
				}
			}
			
		}
		
		
		} catch {
			
		}
	}
	
	/// <summary>
	/// Plays the wrong sound, puts every zone back, swaps the shoe to its _idle texture and returns
	/// it to its recorded x and y, which are found by matching its name in ShoesList. It needs
	/// currentHit to be non-null.
	/// </summary>
	private void OnRestoreCoords(){
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_shoe_wrong", 1, false);
				for(var i =0; i < HitZonesInitialCoordsList.Count; i++)
				{
					ShoesHitZonesList[i].transform.position = new Vector3(HitZonesInitialCoordsList[i].x, HitZonesInitialCoordsList[i].y, HitZonesInitialCoordsList[i].z);
				}
				inPosition = false;
		
				String currentHitString = "Texture_" +  currentHit.name.Split('_')[1] + "_" + currentHit.name.Split('_')[2] + "_idle";
				currentHit.renderer.material.mainTexture = Resources.Load(currentHitString) as Texture2D;
		
				for( var i = 0; i < ShoesList.Count; i++)
				{
					if(currentHit.transform.name == ShoesList[i].transform.name)
					{
						currentHit.transform.position = new Vector3(ShoesToReturnCoordsList[i].x, ShoesToReturnCoordsList[i].y, currentHit.transform.position.z);
					}
				}
	}
	
	// Update is called once per frame
	void Update () {
		this.OnPositionShoes();
		
		
		
	}
	
	public void FinishLevel () {
		
		Debug.Log("minigame finished");
		GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CustomCallShowDialogue_StartEndLevel("Done");
	}
	
}
