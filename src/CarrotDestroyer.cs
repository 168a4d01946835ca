/*
 * Destroying this object also destroys the scene object minigame_obj_primary_3_1.
 */
using UnityEngine;

public class CarrotDestroyer : MonoBehaviour {



	void OnDestroy(){
		Destroy (GameObject.Find ("minigame_obj_primary_3_1"));

	}
}
