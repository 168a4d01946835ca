/*
 * Plays the C02L01_fx_flying_bat effect through the main camera's SoundManager when called.
 */
using UnityEngine;

public class StartSoundCrow : MonoBehaviour {

	public void StartSound () 
    {
        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("C02L01_fx_flying_bat");
	}
}
