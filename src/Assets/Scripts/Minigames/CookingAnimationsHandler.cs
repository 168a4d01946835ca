/*
 * Holds handler methods for points in the cooking minigame's animations. When called, they stop
 * this object's animation, play effect sounds through the SoundManager on "Main Camera", or raise
 * flags on the SectionBCookingScript or CookingScript component of "CookingScriptHolder". Others
 * lower container materials' render queue, toggle colliders or destroy objects. Every handler
 * looks objects up by exact scene name on each call, so those names must exist in the scene.
 */
using UnityEngine;

public class CookingAnimationsHandler : MonoBehaviour {
	
	/// <summary>
	/// Start sets this and the first OnStart clears it, so OnStart stops the animation at most once
	/// after startup.
	/// </summary>
	bool animationWasStarted=false;
	// Use this for initialization
	void Start () {
		animationWasStarted=true;
	}
	
	void OnStart(){
		if(animationWasStarted==true){
			animation.Stop();
			animationWasStarted=false;
		}
	}

	/// <summary>
	/// Unlike OnStart, this stops the animation on every call, with no flag check.
	/// </summary>
	void OnStop(){

		animation.Stop();
		
	}

	void OnDisableThis(){
		// Turns off this object's own collider; EnablePeeler and EnableGrinder turn tool colliders
		// back on.
		gameObject.collider.enabled=false;
	}

	void OnPlayDropContainerSound(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_drop");
	}

	void OnPlaySpilContainerSound(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_pour");
	}

	void OnPlaySpilParticlesContainerSound(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_spill");
	}

	void OnPlayBasilShakenSound(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_basil_shaken");
	}

	void OnPlayBasilDropSound(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Minigame_cooking_basil_drop");
		// The basil drop unlocks the pepper and OnSaltIsPickable then unlocks the salt, giving the
		// order basil, pepper, salt.
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().pepperIsPickable=true;
		// sharedMaterial changes the material asset itself, so every renderer using it moves to
		// render queue 2 and is drawn before objects in higher queues.
		GameObject.Find("minigame_obj_container_9_basil").renderer.sharedMaterial.renderQueue=2;
	}

	void OnSaltIsPickable(){

		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().saltIsPiclable=true;
		GameObject.Find("minigame_obj_container_10_pepper").renderer.sharedMaterial.renderQueue=2;
	}

	void OnSaltAnimaytionDone(){

		GameObject.Find("minigame_obj_container_11_salt").renderer.sharedMaterial.renderQueue=2;
	}

	void CarrotDestroyer(){
	
		Destroy (GameObject.Find ("minigame_obj_primary_3_1"));
		Destroy(GameObject.Find ("minigame_obj_primary_3_2"));
		
	}

	void EndOfAnimation(){
		print ("!!!!!!@#234325gdfgdfg");
		// changePottexture sets this same flag, so both handlers report completion the same way.
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().animationWasCompleted=true;
	}

	void OilAnimationCompleted(){
		
		GameObject.Find("minigame_obj_container_7_olive_oil").renderer.sharedMaterial.renderQueue=2;
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().oilAnimationDone=true;
	}

	void GoToSectionB(){
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().goToSectionB=true;
	}

	void metodaDebug(){
	}

	void changePottexture(){
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().animationWasCompleted=true;
	}

	void WaterAnimationOver(){
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().waterAnimationDone=true;
		GameObject.Find("minigame_obj_container_8_water").renderer.sharedMaterial.renderQueue=2;
	}



	void OnChangeWaterTexture(){
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().changeWaterTexture=true;
	}

	void EnablePeeler(){
		GameObject.Find("minigame_obj_tool_2").collider.enabled=true;
	}

	void EnableGrinder(){
		GameObject.Find("minigame_obj_tool_3").collider.enabled=true;
	}

	void DisableGrinder(){
				
		// Only a flag is raised here, on CookingScript rather than SectionBCookingScript; the
		// tool's collider is left untouched.
		GameObject.Find("CookingScriptHolder").GetComponent<CookingScript>().disableGrinder=true;
	}
}
