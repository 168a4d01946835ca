/*
 * Attaches one AudioSource to the Main Camera object on the first play call, then reuses it to
 * load a Resources clip by name and play or stop it.
 */
using UnityEngine;

public class MinigameMusicPlayer{
	public GameObject camera;
	
	public AudioSource myMusic = new AudioSource();
	
	
	bool isAdded;
	public void play(string soundName, float volume, bool loop){
		
		if(!isAdded)
		{
			isAdded = true;
			camera = GameObject.Find("Main Camera");
			myMusic = camera.AddComponent<AudioSource>();
		}
		
		myMusic.volume=volume;
		myMusic.pan = 0.0f;
		myMusic.clip = (AudioClip)Resources.Load(soundName, typeof(AudioClip));
		myMusic.loop = loop;
		myMusic.Play();
	}
	
	public void stop(){
		myMusic.Stop();
	}
	
}
