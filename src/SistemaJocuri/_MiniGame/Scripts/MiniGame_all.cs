/*
 * Draws a menu each GUI pass, inside GUISizer scaling, with two columns of 100 by 50 buttons; each
 * button loads one minigame scene by name.
 */
using UnityEngine;

public class MiniGame_all : MonoBehaviour{

	void OnGUI () {
		GUISizer.BeginGUI();
		
		
		// Rows step by 55, giving 50 for the button and a 5 gap, so the six left buttons have top
		// edges at 10, 65, 120, 175, 230 and 285.
		int topRow = 10;
		
		
		
		if(GUI.Button(new Rect(0, topRow, 100, 50), " Difference - 1")){
			Application.LoadLevel("MiniGame_01");
		}
		
		topRow +=55;
		
		if(GUI.Button(new Rect(0, topRow, 100, 50), " Difference - 2")){
			Application.LoadLevel("MiniGame_02");
		}

		topRow += 55;
		
		if(GUI.Button(new Rect(0, topRow, 100, 50), " Difference - 3")){
			Application.LoadLevel("MiniGame_03");
		}
		
		topRow +=55;
		
		if(GUI.Button(new Rect(0, topRow, 100, 50), " Difference - 4")){
			Application.LoadLevel("MiniGame_04");
		}

		topRow += 55;
		
		if(GUI.Button(new Rect(0, topRow, 100, 50), " Difference - 5")){
			Application.LoadLevel("MiniGame_05");
		}
		
		
		
		topRow +=55;
		
		if(GUI.Button(new Rect(0, topRow, 100, 50), " Difference - 6")){
			Application.LoadLevel("MiniGame_06");
		}
		
		



		// Reset so the right column at x 250 starts level with the left one.
		topRow = 10;
		
		if(GUI.Button(new Rect(250, topRow, 100, 50), " Clock ")){
			Application.LoadLevel("MiniGame_08");
		}
		
		topRow += 55;
		
		if(GUI.Button(new Rect(250, topRow, 100, 50), " Picture ")){
			Application.LoadLevel("MiniGame_09");
		}

		topRow += 55;
		
		if(GUI.Button(new Rect(250, topRow, 100, 50), " Text ")){
			Application.LoadLevel("MiniGame_10");
		}
		
		topRow += 55;
		
		// Engine is drawn last in this column but loads MiniGame_07, so button order does not
		// follow scene numbering.
		if(GUI.Button(new Rect(250, topRow, 100, 50), " Engine ")){
			Application.LoadLevel("MiniGame_07");
		}

		topRow += 55;

		// Closes the scaling block opened by BeginGUI at the top.
		GUISizer.EndGUI();
	}
}
