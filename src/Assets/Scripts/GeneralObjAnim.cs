using UnityEngine;

public class GeneralObjAnim : MonoBehaviour
{
	void Start ()
	{
	} //end Start()


	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition);
			
			if ( Physics.Raycast(ray, out hit) )
			{
				// Matches by name, so any collider sharing this object's name also plays this
				// animation.
				if (hit.collider.name == this.name)
				{
					this.animation.Play();
					return;
				} //end if
			} //end if
			
		} //end if
	} //end Update()
}
