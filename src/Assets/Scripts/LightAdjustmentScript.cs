/*
 * Works out a per-level light multiplier, lightAdjustment, that other code can read. Update checks
 * the loaded level name each frame and, whenever it differs from the last one seen, calls
 * ReadLightAdjustment. That method picks a target value for the level and divides it by the fixed
 * 0.5 baseline.
 */
using UnityEngine;

public class LightAdjustmentScript : MonoBehaviour {
	public float lightAdjustment;
	private float mediumValue;
	private string oldLevelname;
	private float newLightValue;
	
	// Use this for initialization
	void Start () {
		lightAdjustment = 1;
		newLightValue = 0.5f;
		mediumValue = 0.5f;
		// Starts out unequal to the loaded level name, so the first Update sees a change and
		// computes the value.
		oldLevelname = "N/A";
	}
	
	// Update is called once per frame
	void Update () {
		if(oldLevelname != Application.loadedLevelName){
			
			oldLevelname = Application.loadedLevelName;
			ReadLightAdjustment();
		}
	}
	
	public void ReadLightAdjustment(){
	newLightValue = 0.5f;
		if(Application.loadedLevelName == "C00L01B")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "C01L00")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "C02L00")
		{
			newLightValue = 0.38f;
		}
		if(Application.loadedLevelName == "C02L00A")
		{
			newLightValue = 0.47f;
		}
		if(Application.loadedLevelName == "CP00L01")
		{
			newLightValue = 0.38f;
		}
		if(Application.loadedLevelName == "CP00L01A")
		{
			newLightValue = 0.38f;
		}
		if(Application.loadedLevelName == "C00L02A")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "C01L01A")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "C02L01A")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "C02L01AA")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "MiniGame_04")
		{
			newLightValue = 0.45f;
		}
		if(Application.loadedLevelName == "MiniGame_09")
		{
			newLightValue = 0.4f;
		}
		if(Application.loadedLevelName == "MiniGame_15")
		{
			newLightValue = 0.45f;
		}
		// This is the ratio to the 0.5 baseline: an unlisted level keeps 0.5 and gets 1, while
		// C02L00 gets 0.38 / 0.5 = 0.76.
		lightAdjustment = newLightValue/mediumValue;
	}
}
