/*
 * Freezes or resumes the hint particle animation by setting its speed to 0 or 1.
 */
using UnityEngine;

	public class ParticleAnimationController_HintLoaded : MonoBehaviour {
	
	 public void stopAnimation(){
	    this.animation["GUI_Hint_Full_Particles"].speed=0.0F;
	  }
	  public void playAnimation(){
	    this.animation["GUI_Hint_Full_Particles"].speed=1.0F;
	  }

}
