/*
 * Scales IMGUI drawing from a fixed 1024x768 layout to the current screen, keeping the aspect
 * ratio and centring it on the spare axis. Every BeginGUI must be matched by EndGUI, which pops
 * the saved matrix, so calls can nest.
 */
using UnityEngine;
using System.Collections.Generic;
public class GUISizer
{
	private static float WIDTH;
	private static float HEIGHT;
	private static List<Matrix4x4> stack;
	static GUISizer()
	{
		GUISizer.WIDTH = 1024f;
		GUISizer.HEIGHT = 768f;
		GUISizer.stack = new List<Matrix4x4>();
	}

	public static void BeginGUI()
	{
		GUISizer.stack.Add(GUI.matrix);
		Matrix4x4 matrix = default(Matrix4x4);
		float screenWidth = (float)Screen.width;
		float screenHeight = (float)Screen.height;
		float screenRatio = screenWidth / screenHeight;
		float scale = 1f;
		Vector3 offset = Vector3.zero;
		// Example: at 1280x720 the ratio 1.78 is above 1.33, so scale is 720/768 = 0.9375, layout
		// width 960, and offset x is 160.
		if (screenRatio < GUISizer.WIDTH / GUISizer.HEIGHT)
		{
			scale = (float)Screen.width / GUISizer.WIDTH;
			offset.y = offset.y + ((float)Screen.height - GUISizer.HEIGHT * scale) * 0.5f;
		}
		else
		{
			scale = (float)Screen.height / GUISizer.HEIGHT;
			offset.x = offset.x + ((float)Screen.width - GUISizer.WIDTH * scale) * 0.5f;
		}
		matrix.SetTRS(offset, Quaternion.identity, Vector3.one * scale);
		GUI.matrix = GUI.matrix * matrix;
	}

	public static void EndGUI()
	{
		// Calling this without a matching BeginGUI indexes -1 and throws.
		GUI.matrix = GUISizer.stack[GUISizer.stack.Count - 1];
		GUISizer.stack.RemoveAt(GUISizer.stack.Count - 1);
	}
}
