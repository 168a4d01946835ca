/*
 * Freezes two hint animation states separately, so a failing lookup does not skip the other.
 */
using UnityEngine;

public class ParticleAnimationController_HintLoading : MonoBehaviour {
  
	public void Test(){
    try{
      this.animation["GUI_Hint_Fill_Particles"].speed=0.0F;
    }catch{}
    try{
      this.animation["GUI_Hint_Fill_Particles_2"].speed=0.0F;
    }catch{}  
  }
}
