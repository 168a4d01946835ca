using UnityEngine;

public class CompanyLogos : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("OpenWorldGameManagerScene");
		}
	}
}
