using UnityEngine;

public class EndOfSection : MonoBehaviour {
	
	/// <summary>
	/// Flags section A as done and section B to start, both on CookingScriptHolder.
	/// </summary>
	private void OnEndSectionA () {
		GameObject.Find("CookingScriptHolder").GetComponent<CookingScript>().sectionAIsDone = true;
		GameObject.Find("CookingScriptHolder").GetComponent<SectionBCookingScript>().goToSectionB = true;
		
		//this line is just for debugging purposes	
		print(" SECTIUNEA  A  ESTE GATA TREC LA B ;)  ");
	}//OnEndSectionA
}
