/*
 * On each click, casts a ray from the main camera. If the hit collider has this object's name, it
 * plays this object's particle system with emission on and asks SoundManager for an effect sound
 * with the same name.
 */
using UnityEngine;

public class ParticleEmissionOnClick : MonoBehaviour
{
	
	void Start () {
	
	}
	
	void Update () {
	    if(Input.GetButtonDown("Fire1"))
        {
            //extragem un raycast de tip ray
            RaycastHit hit;
            Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
            
            //verificam daca se trage ce am tras in colider sau nu	
            if(Physics.Raycast(ray, out hit))
            {
                // Matches by name, so any collider with this object's name triggers it.
                if(hit.collider.name==gameObject.name)
                {
                    gameObject.GetComponent<ParticleSystem>().Play();

                    gameObject.GetComponent<ParticleSystem>().enableEmission = true;


                    // Any exception from finding the camera or SoundManager is swallowed, so the
                    // particles still play without sound.
                    try
                    {
                        GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(gameObject.name, 1f , false);
                    }
                    catch
                    { }

                }
            }
        }
	}
}
