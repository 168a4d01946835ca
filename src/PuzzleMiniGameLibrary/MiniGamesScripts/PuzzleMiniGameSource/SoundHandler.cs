/*
 * Holds four clip names, empty unless the four-argument constructor sets them; playRotate and
 * playDropped pass theirs to the SoundManager found on "Main Camera".
 */
using UnityEngine;

// The sounds of one puzzle minigame: names of SoundManager clips, played through the SoundManager on "Main Camera".
public class SoundHandler
{
	public string backgroundMusic = string.Empty;
	public string soundRotate = string.Empty;
	public string soundPicked = string.Empty;
	public string soundDropped = string.Empty;

	public SoundHandler()
	{
	}

	public SoundHandler(string new_backgroundMusic, string new_soundRotate, string new_soundPicked, string new_soundDropped)
	{
		backgroundMusic = new_backgroundMusic;
		soundRotate = new_soundRotate;
		soundPicked = new_soundPicked;
		soundDropped = new_soundDropped;
	}

	public void playRotate()
	{
		playSound(soundRotate);
	}

	public void playDropped()
	{
		playSound(soundDropped);
	}

	private void playSound(string soundName)
	{
		// A null or empty name plays nothing and skips the Main Camera lookup, so levels with
		// unset sounds stay silent.
		if (string.IsNullOrEmpty(soundName))
			return;
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(soundName, 1, false);
	}
}
