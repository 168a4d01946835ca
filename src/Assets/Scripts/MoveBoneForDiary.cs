/*
 * Remembers this object's local position at Start so MoveBone can snap it back there.
 */
using UnityEngine;

public class MoveBoneForDiary : MonoBehaviour
{
	private Vector3 initialPoz;
	
	
	void Start ()
	{
		initialPoz = this.gameObject.transform.localPosition;
	} //end Start()
	
	
	public void MoveBone()
	{
		this.gameObject.transform.localPosition = initialPoz;
		
		
	}
	
	
	void Update ()
	{
	
	} //end Update()
}
