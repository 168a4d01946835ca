/*
 * Each frame sets the Main Camera's far clipping plane to 100 in the scene C02L02A and to 30 in
 * every other scene, writing only when the value differs.
 */
using UnityEngine;

public class ModifyCameraFar : MonoBehaviour
{
	//---------------
	void Start ()
	{
		
	} //end Start()

	//---------------
	void Update ()
	{
		if (Application.loadedLevelName == "C02L02A" )
		{
			if (GameObject.Find("Main Camera").GetComponent<Camera>().far != 100)
			{	
				GameObject.Find("Main Camera").GetComponent<Camera>().far = 100;			
			}
		}
		else
		{
			if (GameObject.Find("Main Camera").GetComponent<Camera>().far != 30)
			{	
				GameObject.Find("Main Camera").GetComponent<Camera>().far = 30;			
			}
		}
	} //end Update()
	
} //end class
