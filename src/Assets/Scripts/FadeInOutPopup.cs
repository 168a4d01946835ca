/*
 * Fades the object's own renderer and each direct child's renderer from transparent to opaque
 * after Start. Once another script sets fadeOut, it fades them back to transparent and then
 * destroys the object.
 */
using UnityEngine;
public class FadeInOutPopup : MonoBehaviour
{
	private bool fadeIn;
	private float alpha;
	public bool fadeOut;
	private void Start()
	{
		this.fadeIn = true;
		this.alpha = 0f;
		this.ApplyAlpha(this.alpha);
	}

	private void Update()
	{
		if (this.fadeIn)
		{
			if (this.alpha < 1f)
			{
				// At 1.75 per second the fade-in takes about 0.57 s; the last step may push alpha
				// a little past 1.
				this.alpha += 1.75f * Time.deltaTime;
				this.ApplyAlpha(this.alpha);
			}
			else
			{
				this.fadeIn = false;
			}
		}
		if (this.fadeOut)
		{
			if (this.alpha > 0f)
			{
				this.alpha -= 2.25f * Time.deltaTime;
				this.ApplyAlpha(this.alpha);
			}
			else
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	private void ApplyAlpha(float alpha)
	{
		foreach (Transform child in transform)
		{
			Color childColor = child.renderer.material.color;
			childColor.a = alpha;
			child.renderer.material.color = childColor;
		}
		Color color = base.gameObject.renderer.material.color;
		color.a = alpha;
		base.gameObject.renderer.material.color = color;
	}
}
