using UnityEngine;

// On "SkipSign", the skip side of the hint bubble in the minigames. Play turns the sign (clip "Hint_Skip_Rotate")
// while the skip question is asked; GotoStart turns it back and holds it there (speed 0: SkipMinigame takes a click
// on the bubble only then).
public class SkipTextAnimationController : MonoBehaviour {
	private void Start()
	{
		GotoStart();
	}

	public void Play()
	{
		animation["Hint_Skip_Rotate"].speed = 1.0f;
		animation.Play("Hint_Skip_Rotate");
	}

	public void GotoStart()
	{
		animation.Stop("Hint_Skip_Rotate");
		animation["Hint_Skip_Rotate"].speed = 0.0f;
	}
}
