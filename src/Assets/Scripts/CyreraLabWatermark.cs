/*
 * Draws a fixed evaluation-only watermark label on every GUI pass, between GUISizer.BeginGUI and
 * GUISizer.EndGUI.
 */
using UnityEngine;


public class CyreraLabWatermark : MonoBehaviour
{ 

    public GUIStyle watermarkStyle;

    void OnGUI()
    {
        GUISizer.BeginGUI();
        GUI.Label(new Rect(200, 10, 650, 100), "PROPERTY OF CYRERA LAB - EVALUATION PURPOSE ONLY", watermarkStyle);

        GUISizer.EndGUI();
    }

}   
