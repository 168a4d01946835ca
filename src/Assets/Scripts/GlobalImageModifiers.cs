/*
 * Each frame, copies the brightness and contrast values held as statics on OpenWorldGameManager
 * into the current scene. The Directional light gets managerGamaCorrection times
 * LightAdjustmentScript.lightAdjustment, and GUILight gets managerGamaCorrection alone. A
 * ContrastEnhance component gets managerContrastCorrection. Start looks up all three named
 * objects, so they must exist then or Start throws.
 */
using UnityEngine;
public class GlobalImageModifiers : MonoBehaviour
{
	private OpenWorldGameManager openWorldGameManagerReference;
	private LightAdjustmentScript lightAdjustmentReference;
	private GameObject guiLightReference;
	private void Start()
	{
		this.openWorldGameManagerReference = GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>();
		this.lightAdjustmentReference = GameObject.Find("Directional light").GetComponent<LightAdjustmentScript>();
		this.guiLightReference = GameObject.Find("GUILight");
	}

	private void Update()
	{
		GameObject.Find("Directional light").light.intensity = OpenWorldGameManager.managerGamaCorrection * this.lightAdjustmentReference.lightAdjustment;
		this.guiLightReference.light.intensity = OpenWorldGameManager.managerGamaCorrection;
		if (this.openWorldGameManagerReference.loadedLevelName != null)
		{
			// Names containing MiniGame, or starting with C without containing cutscene, set the
			// Main Camera; for example C01L00 qualifies, but a C name containing cutscene does
			// not.
			if ((this.openWorldGameManagerReference.loadedLevelName.Contains("MiniGame") ? true : this.openWorldGameManagerReference.loadedLevelName.StartsWith("C") && !this.openWorldGameManagerReference.loadedLevelName.Contains("cutscene")))
			{
				// A missing camera or component throws here and is swallowed, so the rest of
				// Update still runs.
				try
				{
					GameObject.Find("Main Camera").GetComponent<ContrastEnhance>().intensity = OpenWorldGameManager.managerContrastCorrection;
				}
				catch
				{
				}
			}
		}
		if (this.openWorldGameManagerReference.loadedLevelName != null)
		{
			// Cutscene and MainMenu levels set the same value on MainMenuCameraUtil instead.
			if ((this.openWorldGameManagerReference.loadedLevelName.Contains("cutscene") ? true : this.openWorldGameManagerReference.loadedLevelName.Contains("MainMenu")))
			{
				try
				{
					GameObject.Find("MainMenuCameraUtil").GetComponent<ContrastEnhance>().intensity = OpenWorldGameManager.managerContrastCorrection;
				}
				catch
				{
				}
			}
		}
	}
}
