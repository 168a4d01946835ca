using UnityEngine;

// Looping sprite-sheet animation: steps the _MainTex offset over a uvAnimationTileX x uvAnimationTileY sheet
// while the component is enabled (disabling it freezes the current frame). Frames are read left to right,
// top row first; the last row has offset y 0 and the first column offset x 0 (callers count loops on that).
public class cat_eyes : MonoBehaviour
{
	public int uvAnimationTileX = 1;
	public int uvAnimationTileY = 1;
	public int framesPerSecond = 10;

	private float animationTime;

	void Update()
	{
		int frameCount = uvAnimationTileX * uvAnimationTileY;
		if (frameCount <= 0 || framesPerSecond <= 0)
			return;

		animationTime += Time.deltaTime;
		float loopLength = (float)frameCount / framesPerSecond;
		if (animationTime >= loopLength)
			animationTime %= loopLength;

		ShowFrame(((int)(animationTime * framesPerSecond)) % frameCount);
	}

	protected void ShowFrame(int index)
	{
		Vector2 tileSize = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
		int column = index % uvAnimationTileX;
		int row = index / uvAnimationTileX;
		Vector2 offset = new Vector2(column * tileSize.x, (uvAnimationTileY - 1 - row) * tileSize.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", tileSize);
	}
}
