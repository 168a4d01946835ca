/*
 * Creates a helper object under this level's holder at this object's x and y and has SoundManager
 * attach a sound to it, then keeps that helper at the camera's depth every frame.
 */
using UnityEngine;

public class PlaySoundOnObject : MonoBehaviour
{
	public float maxSound = 1.0f;
	public string _audioclipName;
	public bool loop;
	GameObject go;

	float camPoz;
	void Start () 
	{
		camPoz = GameObject.Find("Main Camera").transform.position.z;
		go = new GameObject();
		go.name= "_"+gameObject.name+"_for_sound";
		// Requires an object named "LevelHolder_" plus the loaded scene name, or this throws.
		go.transform.parent = GameObject.Find("LevelHolder_"+Application.loadedLevelName).transform;
		go.transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-30);
		
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxOnGo(go , _audioclipName , maxSound , loop);
		
	}
	
	void Update () 
	{
		camPoz = GameObject.Find("Main Camera").transform.position.z;
		// Keeps x and y from Start and follows only the camera's z.
		go.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,camPoz);
	}
}
