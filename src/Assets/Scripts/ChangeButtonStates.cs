using UnityEngine;

public class ChangeButtonStates : MonoBehaviour {
	public Texture2D offTexture;
	public Texture2D onTexture;
	public Texture2D hoverTexture;

	public bool hasBgState;
	public Texture2D selectedOffTexture;
	public Texture2D selectedOnTexture;
	public Texture2D selectedHoverTexture;

	void Update () 
	{
		RaycastHit hit;
		Ray ray;
		
		if(Application.loadedLevelName.Contains("Main"))
		{
			ray = GameObject.Find("MainMenuCameraUtil").camera.ScreenPointToRay (Input.mousePosition);
		}
		else
		{
			ray = GameObject.Find("Main Camera").camera.ScreenPointToRay (Input.mousePosition);
		}

		if(!hasBgState)
		{
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.name==gameObject.name)
				{
					if(Input.GetButton("Fire1"))
					{
						if (onTexture)
						{
							ChangeTexture(onTexture);
						}
					}
					else
					{
						if(hoverTexture)
						{
							ChangeTexture(hoverTexture);
						}
					}
				}
				else
				{
					if(offTexture)
					{
						ChangeTexture(offTexture);
					}
				}
			}
		}
		else
		{
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.name==gameObject.name)
				{
					if(Input.GetButton("Fire1"))
					{
						if (selectedOnTexture)
						{
							ChangeTexture(selectedOnTexture);
						}
					}
					else
					{
						if(selectedHoverTexture)
						{
							ChangeTexture(selectedHoverTexture);
						}
					}
				}
				else
				{
					if(selectedOffTexture)
					{
						ChangeTexture(selectedOffTexture);
					}
				}
			}
		}
	}

	void ChangeTexture(Texture2D tex)
	{
		string origTexName =  gameObject.renderer.material.mainTexture.name;
		string newTexName = tex.name;
		if (origTexName != newTexName)
		{
			gameObject.renderer.material.SetTexture("_MainTex", tex);
		}
	}
}
