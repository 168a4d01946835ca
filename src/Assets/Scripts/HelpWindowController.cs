/*
 * InitiatePanel enables the AllAssetsBlocker collider, fills the title and content text meshes,
 * loads the background from help_text/ in Resources, and starts fading the children in. Once the
 * fade ends, a click whose ray hits ApplyButton tells the Main Camera's
 * HiddenObjectLevelUserInteraction to move and destroys the panel.
 */
using UnityEngine;
public class HelpWindowController : MonoBehaviour
{
	private float alpha;
	private bool fadeIn;
	private void Start()
	{
	}

	public void InitiatePanel(string title, string content, string textureName)
	{
		this.alpha = 0f;
		GameObject.Find("AllAssetsBlocker").collider.enabled = true;
		GameObject.Find("ContentText").GetComponent<TextMesh>().text = content;
		GameObject.Find("TitleText").GetComponent<TextMesh>().text = title;
		GameObject.Find("HelpBg").renderer.material.mainTexture = (Texture2D)Resources.Load(string.Concat("help_text/", textureName));
		this.ApplyAlpha(this.alpha);
		this.fadeIn = true;
	}

	private void Update()
	{
		if (this.fadeIn)
		{
			if (this.alpha < 1f)
			{
				this.alpha += 1.75f * Time.deltaTime;
				this.ApplyAlpha(this.alpha);
			}
			else
			{
				this.fadeIn = false;
			}
		}
		// Clicks are ignored until the fade-in ends, about 0.57 s at 1.75 per second.
		if ((this.fadeIn ? false : Input.GetButtonDown("Fire1")))
		{
			RaycastHit hit;
			Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit) && hit.collider.name == "ApplyButton")
			{
				GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().moveCameraNow = true;
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}

	}

	private void ApplyAlpha(float alpha)
	{
		// Only direct children fade, and each needs a renderer.
		foreach (Transform item in transform)
		{
			Color itemColor = item.renderer.material.color;
			itemColor.a = alpha;
			item.renderer.material.color = itemColor;
		}
	}
}
