using UnityEngine;

// Sprite-sheet animation played once on demand: rests on the first frame, StartAnimation() runs through the
// uvAnimationTileX x uvAnimationTileY frames (left to right, top row first) and goes back to the first frame.
public class PictureAnimationScript : MonoBehaviour
{
	public int uvAnimationTileX = 1;
	public int uvAnimationTileY = 1;
	public int framesPerSecond = 10;

	private bool isPlaying;
	private float animationTime;

	void Start()
	{
		ShowFrame(0);
	}

	public void StartAnimation()
	{
		animationTime = 0;
		isPlaying = true;
		ShowFrame(0);
	}

	void Update()
	{
		if (!isPlaying)
			return;

		animationTime += Time.deltaTime;
		int index = (int)(animationTime * framesPerSecond);
		if (index >= uvAnimationTileX * uvAnimationTileY)
		{
			isPlaying = false;
			index = 0;
		}
		ShowFrame(index);
	}

	private void ShowFrame(int index)
	{
		if (uvAnimationTileX <= 0 || uvAnimationTileY <= 0)
			return;
		Vector2 tileSize = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
		int column = index % uvAnimationTileX;
		int row = index / uvAnimationTileX;
		Vector2 offset = new Vector2(column * tileSize.x, (uvAnimationTileY - 1 - row) * tileSize.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", tileSize);
	}
}
