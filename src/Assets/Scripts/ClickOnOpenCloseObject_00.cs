/*
 * Swaps a closed object for an opened one, and back, whenever either one is left-clicked. It fades
 * the visible one out and the other one in, and finds both by name with the index suffix. Start
 * caches their material colours and positions. On a click, Update raycasts, flips thisIsOpened and
 * sets startFadeEffect, then calls ModifyObjectState every frame until that method clears the
 * flag. SetObjectState forces a state from outside and runs the first step at once.
 */
using UnityEngine;

public class ClickOnOpenCloseObject_00 : MonoBehaviour
{
	//----------------
	public bool thisIsOpened;
	private bool startFadeEffect;
	private bool thisCloseNow;
	private bool thisOpenNow;
	private Color thisAlphaColorVioaraClosed;
	private Color thisAlphaColorVioaraOpened;
	private Vector3 thisInitialPositionClosed;
	private Vector3 thisInitialPositionOpened;
	private string thisIndex;
	
	//---------------
	void Start ()
	{
		thisIndex = "00";
		SetUpObjectParameters(thisIndex);
	} //end Start()
	
	//---------------
	void SetUpObjectParameters(string thisIndex)
	{
		// The parameter hides the field of the same name, so the lookups here use the passed index
		// while ModifyObjectState keeps using the field set in Start.
		startFadeEffect = false;
		thisIsOpened = false;
		
		thisAlphaColorVioaraClosed = GameObject.Find("clickMe_Object_Closed_"+thisIndex).renderer.material.color;
		thisAlphaColorVioaraOpened = GameObject.Find("clickMe_Object_Opened_"+thisIndex).renderer.material.color;
		thisInitialPositionClosed = GameObject.Find("clickMe_Object_Closed_"+thisIndex).transform.position;
		thisInitialPositionOpened = GameObject.Find("clickMe_Object_Opened_"+thisIndex).transform.position;
	} //end SetUpObjectParameters()
	
	
	//----------------
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = GameObject.Find("Main Camera").GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				try
				{
					// A click on a direct child of the closed object also counts, while the opened
					// object matches only on its own collider name.
					if ( hit.collider.name == "clickMe_Object_Closed_"+thisIndex || (hit.transform.parent != null && hit.transform.parent.name == "clickMe_Object_Closed_"+thisIndex) )
					{
						thisIsOpened = !thisIsOpened;
						startFadeEffect = true;
					}
					
					if (hit.collider.name == "clickMe_Object_Opened_"+thisIndex)
					{
						thisIsOpened = !thisIsOpened;
						startFadeEffect = true;
					}
				} catch {}
			} // end inner if
		} // end main if

		if (startFadeEffect)
		{
			ModifyObjectState();
		}
	} //end Update()


	//----------------
	internal void SetObjectState(string arg0_tempObjectIndex, bool arg1_objectOpenedStatus)
	{
		SetUpObjectParameters(arg0_tempObjectIndex);
		thisIsOpened = arg1_objectOpenedStatus;
		startFadeEffect = true;
		ModifyObjectState();
	} //end SetObjectState()

	//----------------
	void ModifyObjectState()
	{
		// Each call moves an alpha by 0.25. The visible object fades to 0 first (1, 0.75, 0.5,
		// 0.25, 0). Only then are the positions swapped and the other object raised while its
		// alpha is at most 1, so from 0 it takes five raises, and the flag clears on the call
		// after.
		if (thisIsOpened)
		{
			if (thisAlphaColorVioaraClosed.a > 0)
			{
				thisAlphaColorVioaraClosed.a -= 0.25f;
			} //end if
			else
			{
				GameObject.Find("clickMe_Object_Closed_"+thisIndex).transform.position = new Vector3(-1000.0f,0.0f,0.1f);
				GameObject.Find("clickMe_Object_Opened_"+thisIndex).transform.position = thisInitialPositionOpened;
				if ( thisAlphaColorVioaraOpened.a <= 1)
				{
					thisAlphaColorVioaraOpened.a += 0.25f;
				} //end if
				else
				{
					startFadeEffect = false;
				} // end else
			} //end else
		} //end if
		if (!thisIsOpened)
		{
			if (thisAlphaColorVioaraOpened.a > 0)
			{
				thisAlphaColorVioaraOpened.a -= 0.25f;
			} //end if
			else
			{
				GameObject.Find("clickMe_Object_Opened_"+thisIndex).transform.position = new Vector3(-1000.0f,0.0f,0.1f);
				GameObject.Find("clickMe_Object_Closed_"+thisIndex).transform.position = thisInitialPositionClosed;
				if ( thisAlphaColorVioaraClosed.a <= 1)
				{
					thisAlphaColorVioaraClosed.a += 0.25f;
				} //end if
				else
				{
					startFadeEffect = false;
				} // end else
			} //end else
		} //end if

		// The cached colours are only copies, so writing them back on every call is what makes
		// each step show on the materials.
		GameObject.Find("clickMe_Object_Closed_"+thisIndex).renderer.material.color = thisAlphaColorVioaraClosed;
		GameObject.Find("clickMe_Object_Opened_"+thisIndex).renderer.material.color = thisAlphaColorVioaraOpened;
	} //end ModifyObjectState()
	
	
	
} // end class ClickOnOpenCloseObject_00
