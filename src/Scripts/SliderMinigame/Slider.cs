/*
 * Holds one slider's tuning values and tests whether an angle lies in its green area.
 */
using UnityEngine;

public class Slider
{
	public int greenAreaStart;
	public int greenAreaEnd;
	public float levelFramesPerSecond;
	public float fallBackSpeed;
	public float pressureSpeed;
	public int initialPosition;
	public int direction;
	public string name;
	
	public Slider(int new_greenAreaStart, int new_greenAreaEnd, float new_levelFramesPerSecond, float new_fallBackSpeed, float new_pressureSpeed,string new_name)
	{
		this.fallBackSpeed=new_fallBackSpeed;
		this.greenAreaEnd=new_greenAreaEnd;
		this.greenAreaStart=new_greenAreaStart;
		this.levelFramesPerSecond=new_levelFramesPerSecond;
		this.pressureSpeed=new_pressureSpeed;
		this.name=new_name;
	}
	
	/// <summary>
	/// A span under 180 is the open interval (start, end); a wider span counts the outside instead.
	/// With start 10 and end 300, z=5 passes and z=100 fails.
	/// </summary>
	public bool isCorrect(float z)
	{
		if (this.greenAreaEnd-this.greenAreaStart<180)
		{
			if (z>this.greenAreaStart && z<this.greenAreaEnd)
			{
				return true;
			}
		}
		else
		{
			if ((z<this.greenAreaStart && z>0)||(z>this.greenAreaEnd && z<360))
			{
				return true;
			}
		}
		return false;
	}
}
