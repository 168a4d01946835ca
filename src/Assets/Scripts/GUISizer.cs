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
		float x = (float)Screen.width;
		float heights = (float)Screen.height;
		float affix = x / heights;
		float blend = 1f;
		Vector3 location = Vector3.zero;
		if (affix < GUISizer.WIDTH / GUISizer.HEIGHT)
		{
			blend = (float)Screen.width / GUISizer.WIDTH;
			location.y = location.y + ((float)Screen.height - GUISizer.HEIGHT * blend) * 0.5f;
		}
		else
		{
			blend = (float)Screen.height / GUISizer.HEIGHT;
			location.x = location.x + ((float)Screen.width - GUISizer.WIDTH * blend) * 0.5f;
		}
		matrix.SetTRS(location, Quaternion.identity, Vector3.one * blend);
		GUI.matrix = GUI.matrix * matrix;
	}

	public static void EndGUI()
	{
		GUI.matrix = GUISizer.stack[GUISizer.stack.Count - 1];
		GUISizer.stack.RemoveAt(GUISizer.stack.Count - 1);
	}
}
