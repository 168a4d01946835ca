/*
 * Spawns a prefab from Resources, slides it linearly across the width of this object's rendered
 * bounds with iTween, then destroys it after a short pause. iTween calls MoveFinished on this
 * object when the move ends, which sets the flag Update polls. Until then Update keeps the shared
 * OpenWorldGameManager.crossingWordEnabled flag true. Once the pause has passed, Update destroys
 * the mover, marks completion and sets the flag false.
 */
using UnityEngine;

public class ObjectFoundGUIAnimation : MonoBehaviour {
		private Vector3 startPosition1;
		private Vector3 endPosition1;
		private GameObject movingGo1;
	  
	  private Vector3 startPosition2;
		private Vector3 endPosition2;
	  private TrailRenderer trail1;
	  private bool destroyTrailObj;
	  private float currentTime;
	  private bool animationComplete;
	  private TrailRenderer trail2;
	  private float waitBeforeDestroy;
	  
		// Use this for initialization
		void Start () {
        currentTime = 0;
        animationComplete = false;
        destroyTrailObj = false;
        movingGo1 = (GameObject)Instantiate(Resources.Load("torlenor/CubPentruXInGUI"));
        Vector3 scale = this.gameObject.renderer.bounds.size;
        // The path spans the bounds' width at the object's centre height, so an object at x=3 that
        // is 2 units wide runs from x=2 to x=4, offset 0.01 along negative z.
        startPosition1 = new Vector3(this.gameObject.transform.position.x-scale.x/2,this.gameObject.transform.position.y, this.gameObject.transform.position.z - 0.01f);
        endPosition1 = new Vector3(this.gameObject.transform.position.x+scale.x/2, this.gameObject.transform.position.y,this.gameObject.transform.position.z - 0.01f);
        movingGo1.transform.position = startPosition1;
        waitBeforeDestroy = 0.5F;
        MoveToDestination(movingGo1,endPosition1);

        OpenWorldGameManager.crossingWordEnabled = true;
	  }
	
	  void MoveToDestination(GameObject obj,Vector3 _destination){
		// Because speed rather than time is given, duration depends on distance: the 2-unit
		// example above takes about one second.
		iTween.MoveTo(obj,iTween.Hash("position",_destination,"easetype",iTween.EaseType.linear,"speed",2,"oncomplete","MoveFinished","oncompletetarget",this.gameObject));  
	  }
	
	  void MoveFinished(){
	    destroyTrailObj = true;
	  }

	// Update is called once per frame
		void Update () {
	    if(destroyTrailObj){
	      currentTime+=Time.deltaTime;
	      // The timer only starts after the move ends, so the mover lingers 0.5 seconds at its end
	      // point.
	      if(currentTime>waitBeforeDestroy){
	        Destroy(movingGo1);
	        animationComplete = true;
            OpenWorldGameManager.crossingWordEnabled = false;
	      }
	    }else{
            //No Destroy, wait
            OpenWorldGameManager.crossingWordEnabled = true;
        }
	  }
	  
	  public bool ObjectFoundGUIAnimationComplete(){
	    return animationComplete;
	  }
}
