using UnityEngine;

public class PaullaunchMiniGame : MonoBehaviour
{
	void Start () 
	{
	}
	
	void Update () 
	{
		if(Input.GetButtonDown("Fire1"))
        {
            //extragem un raycast de tip ray
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            
            //verificam daca se trage ce am tras in colider sau nu	
            if(Physics.Raycast(ray, out hit))
            {
				// Matches by collider name only, so any object called 02_MM_Button passes.
				if(hit.collider.name=="02_MM_Button")
				{
				}
			}
		}
	}
}
