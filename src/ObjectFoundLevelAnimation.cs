/*
 * Plays a found effect: a prefab travels down to a centre point and back up, start to centre to
 * end, on a V-shaped path near the object, then this object's material fades and both objects are
 * destroyed after 2 seconds. Start centres the path on the object if it lies inside the stage,
 * otherwise on the mouse, and then shifts the points to stay on screen. MoveFinished, iTween's
 * completion callback, chains the moves through the list. When the list is used up, Update fades
 * and destroys the objects and sets the flag ObjectFoundAnimationComplete returns.
 */
using UnityEngine;
using System.Collections;

public class ObjectFoundLevelAnimation : MonoBehaviour {
	
	  private Vector3 startPosition;
	  private Vector3 endPosition;
	  private Vector3 centerPosition;
	  private GameObject parentGo;
	  private TrailRenderer trail;
	  private bool destroyTrailObj;
	  private float currentTime;
	  private int listCount;
	  private ArrayList list = new ArrayList();
	  private bool animationComplete;
	  private float waitBeforeDestroy;
	  
	  private float leftMargin,rightMargin;
	  private int bottomMargin;

	  private Color objectColor;

	// Use this for initialization
	void Start () {
	    objectColor = this.renderer.material.color;
	    destroyTrailObj = false;
	    currentTime = 0;
	    listCount = 1;
	    animationComplete = false;
	    leftMargin = 0.2f;
	    rightMargin = 0.2f;
	    bottomMargin = 90;
    
	    // A zero offset means the object's screen point needed no clamping, so it is already
	    // inside the stage.
	    if(OffsetOutsideStage(gameObject.transform.position) == Vector3.zero){
	      Vector3 objPosOnScreen = Camera.main.WorldToScreenPoint(new Vector3(gameObject.transform.position.x,gameObject.transform.position.y, 0f));
	      // The depth is the camera's negated z minus 2, so a camera at z=-10 puts the points 8
	      // units in front of it.
	      centerPosition = Camera.main.ScreenToWorldPoint(new Vector3(objPosOnScreen.x,objPosOnScreen.y,-GameObject.Find("Main Camera").transform.position.z-2));
	      // leftMargin serves as both the x and y offset, placing start 0.2 up and left of centre,
	      // while end sits 0.2 up and right.
	      startPosition = new Vector3(centerPosition.x-leftMargin, centerPosition.y+leftMargin, centerPosition.z);
	      endPosition = new Vector3(centerPosition.x+rightMargin, centerPosition.y+rightMargin, centerPosition.z);
	    }else{
	      centerPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,-GameObject.Find("Main Camera").transform.position.z-2));

	      startPosition = new Vector3(centerPosition.x-leftMargin, centerPosition.y+leftMargin, centerPosition.z);
	      // If start falls 0.1 units past the left edge, this offset is -0.1 in x, and subtracting
	      // it pushes the points 0.1 to the right.
	      Vector3 toBeAdded = OffsetOutsideStage(startPosition);
	      endPosition = new Vector3(centerPosition.x+rightMargin, centerPosition.y+rightMargin, centerPosition.z) - toBeAdded;
	      Vector3 toBeAdded2 = OffsetOutsideStage(endPosition);
	      // Centre and start get both corrections and end only its own, because end already
	      // absorbed the first; all three shift by the same total.
	      centerPosition -= (toBeAdded + toBeAdded2);
	      startPosition -= (toBeAdded + toBeAdded2);
	      endPosition -= (toBeAdded2);
	    }
	    
      list.Add(startPosition);
	    list.Add(centerPosition);
	    list.Add(endPosition);
	    parentGo = (GameObject)Instantiate(Resources.Load("torlenor/CubPtBifa"));
	    parentGo.transform.position = startPosition;
	    waitBeforeDestroy = 2;
	    // listCount starts at 1 because the prefab was placed at list[0] directly.
	    MoveToDestination((Vector3)list[listCount]);
	  }
	
	  void MoveToDestination(Vector3 _destination){
	    iTween.MoveTo(parentGo,iTween.Hash("position",_destination,"easetype",iTween.EaseType.linear,"speed",2,"oncomplete","MoveFinished","oncompletetarget",this.gameObject));  
	  }
	
	  void MoveFinished(){
	    listCount++;
	    // With three points this chains exactly two moves before fading begins.
	    if(listCount < list.Count){
	      MoveToDestination((Vector3)list[listCount]);
	    }else{
	      destroyTrailObj = true;
	    }
	  }

	  // Update is called once per frame
	  void Update () {
	    if(destroyTrailObj){
	      if(objectColor.a>0){
	        // The fade steps per frame, so it takes about 20 frames from full alpha, while
	        // destruction is timed in seconds.
	        objectColor.a -= 0.05f;
	      }
	      this.renderer.material.color=objectColor;
	      currentTime += Time.deltaTime;
	      if(currentTime>waitBeforeDestroy){
	        Destroy(parentGo);
	        DestroyObject(this.gameObject);
	        animationComplete = true;
	      }
	    }
	  }
	
	  public bool ObjectFoundAnimationComplete(){
	    return animationComplete;
	  }
  
	  /// <summary>
	  /// Clamps the screen point to x in 0..Screen.width and y in bottomMargin..Screen.height,
	  /// keeping its depth, and returns how far the world position lies past that area; a screen y
	  /// of 40 is raised to 90.
	  /// </summary>
	  private Vector3 OffsetOutsideStage(Vector3 _position){
	    Vector3 toBeAdded = _position;
	    toBeAdded = Camera.main.WorldToScreenPoint(_position);
	    if(toBeAdded.x < 0){
	      toBeAdded.x = 0;
	    }
	    if(toBeAdded.y < bottomMargin){
	      toBeAdded.y = bottomMargin;
	    }
	    if(toBeAdded.x > Screen.width){
	      toBeAdded.x = Screen.width;
	    }
	    if(toBeAdded.y > Screen.height){
	      toBeAdded.y = Screen.height;
	    }
	    return _position - Camera.main.ScreenToWorldPoint(toBeAdded);
	    
	  }
	
	  public void RemoveCheckSign(){
	    // Unity objects test false once destroyed, so this only removes a prefab that still
	    // exists.
	    if(parentGo){
	      Destroy(parentGo);   
	    }
	  }
}
