/*
 * Renders one book page into a material. MakePage fills the page object's text and page-number
 * meshes and places an optional image under the text. The child camera then renders the page into
 * a 512x512 render texture, which is copied into a Texture2D on a Diffuse material. When a texture
 * is given, the text comes from the built-in cinematicText table, chosen by the texture name,
 * instead of from str. If the image does not fit above the bottom margin, it is removed and kept
 * in remainingTexture, and allContentFitsInPage turns false. The page GameObject is destroyed at
 * the end of MakePage, so callers can only read the getters before that frame ends.
 */
using UnityEngine;

public class DynamicallyMakeTexture : MonoBehaviour {
	private bool sterge;
	/// <summary>
	/// Reset to true on each MakePage call and cleared only when the image fails ImageIsOnScreen.
	/// </summary>
	private bool allContentFitsInPage = false;
	/// <summary>
	/// The image texture that did not fit on the page; null when it fit or when no texture was
	/// given.
	/// </summary>
	private Texture2D remainingTexture = null;
	private string remainingText;
    private GameObject go;
	private RenderTexture render_texture;
	/// <summary>
	/// Texture passed to the latest MakePage call, read by ImageIsOnScreen for its name-based
	/// exception.
	/// </summary>
	private Texture2D pageTextureRef = null;
	/// <summary>
	/// Image centre as a fraction of the distance from the "sus" child down to the "jos" child; set
	/// only when the image fits and 0 otherwise.
	/// </summary>
	public float positionFromTop = 0.0f;

    /// <summary>
    /// Texts shown with cutscene images, indexed by the number MakePage derives from the texture
    /// name; the \n breaks set the line layout of the TextMesh.
    /// </summary>
    private string[] cinematicText = new string[] {	"My nightmares are really unsettling!\n I’ve been having these strange dreams\n about my sister. She is calling me and\n begging me to help. I have to go back\n home and check if she is well! "
													, "John has agreed to join me!I’m lucky\n to have such a good friend. We will use\n his new car to travel back home. Hope\n I‘ll find Maria well, but my instinct\n tells me otherwise. Something feels\n wrong…"
													, "On our journey we met an officer. He\n told us about a series of mysterious \nkidnappings in this area. Could it be that\n Maria was abducted? I guess I will have\n my answer very soon; we are close to \nhome now. "
													, "Our home has been deserted! Maria is\n nowhere to be found and I’m beginning to \nthink something really bad might have\n happened to her. The only place we can go\n now is Bran Castle; it’s where my \nsister works."
													, "On the road to Bran Castle, we found\n Maria’s car crashed into a tree! After \nconsulting with the officer again, we decided\n to head to Bran Castle after all. On\n our route we will have another look \nat the car. Hopefully we’ll find some clues\n on her whereabouts."
													, "At the crash site I have found a note\n which confirms that Maria was on her \nway to Bran Castle when the accident\n occurred! She was urgently called there.\n This is really suspicious! We must hurry\n to the castle.\n Hang on Maria! We will find you soon!"
													, "I’ve been looking for John all morning!\n This castle is immense, and I can’t \nseem to find anyone who has the slightest\n idea about what might have happened \nto him! "
													, "Finally! I found John! He looks half dead!\n He is mumbling something about \nValerie and insists I should leave Bran \nCastle right away. In his agony he \n mentioned Maria?! I‘vegot to find out what \n on Earth is going on here!"
													, "My sister is alive but HE has her captive!\n These were the last words my good \nfriend John said to me before fading away.\nThat strange man from the portrait… \nThe portrait had a location written on it!\n It can't be far, I must head there right away! \n One thing is certain! I won’t stop until\n I find her!"
													, "Centuries have passed over the lands of\nTransylvania. What once was known as a\nbloody land where many lost their soul is \nnow a quiet and peaceful place. However, \nhistory has carved its face into these lands \nas water carves through mountains and \nlegend has it that the one who never rests \nwill return when the time is right. \nAnd 500 years later…", 
													"Sun shines over the road that leads\nto the enigmatic Bran Castle.", 
													"Awakening the one that never sleeps will\n only bring doom to our world. \nBy mistake the Mirror of Time was opened. \nIt was her fate to do it. \nAnd now he walks among us… "	};
	/// <summary>
	/// The marker searched for is a backslash, ten letters and a backslash, so 12 characters, which
	/// TextIsOnScreen adds to step past it.
	/// </summary>
	private int newPageSeparatorTextLength = 12;//legnth of \paginaNoua\

    /// <summary>
    /// Builds and returns the material for one page. pageNumber becomes the object name and the
    /// shown number, cameraRotation is the z angle of the capture camera, and an empty hasLink
    /// removes the Link child.
    /// </summary>
    public Material MakePage(string str, int pageNumber, Texture2D tex, float cameraRotation,string hasLink="")
	{
		pageTextureRef = tex;
		positionFromTop = 0.0f;
		go = gameObject;
		go.name = pageNumber.ToString();

		// Step used to push the image down when it would rise above MiddlePosition and there is no
		// str text.
		float incrementUnit = 0.5f;
		allContentFitsInPage = true;
		remainingTexture = null;
		remainingText = string.Empty;

        if (hasLink == string.Empty)
        {
            try
            {
                // FindChild returns null when there is no Link child, so .gameObject throws and
                // the empty catch ignores it.
                DestroyImmediate(go.transform.FindChild("Link").gameObject);
            }
            catch { }
        }//end remove link if there is none on this page

        // Page numbers above zero are shown; zero or negative leaves the number blank.
        if (pageNumber > 0) {
			Transform pageNumberObject = go.transform.FindChild("PageNumber");
			pageNumberObject.GetComponent<TextMesh> ().text = pageNumber.ToString ();

		} else {
			Transform pageNumberObject = go.transform.FindChild("PageNumber");
			pageNumberObject.GetComponent<TextMesh> ().text = string.Empty;
		}
		//TextMesh Settings
		Transform textObject = go.transform.FindChild("TextToDisplay");
		if ( tex ) {
			// Uses the last character of the texture name as the table index, so the name must end
			// in a digit: "..._3" gives cinematicText[3]. Names ending in 10, 11 and 12 would give
			// 0, 1 and 2, so the checks below map them to 9, 10 and 11.
			int mapIndex =  System.Convert.ToInt32(tex.name.Substring( (tex.name.Length-1), 1));
			if(tex.name == "CP00L00_cutscene_10"){
				mapIndex = 9;
			}
			if(tex.name == "CP00L00_cutscene_11"){
				mapIndex = 10;
			}
			if(tex.name == "CP00L00_cutscene_12"){
				mapIndex = 11;
			}
			textObject.GetComponent<TextMesh>().text = cinematicText[ mapIndex ];

		} else {
			textObject.GetComponent<TextMesh>().text = str;
		}

		Transform middlePositionObject = textObject.gameObject.transform.FindChild ("MiddlePosition");
		Transform bottomMarginObject = textObject.gameObject.transform.FindChild("BottomMargin");
		// Underscores in either source text are shown as spaces.
		textObject.GetComponent<TextMesh>().text =textObject.GetComponent<TextMesh>().text.Replace("_", " ");
		

        //Image Settings
        Transform imageObject = go.transform.FindChild("ImageToDisplay");
		if(tex != null){
			imageObject.gameObject.renderer.enabled = true;
			//minimal 3d surgery to adjust the text position before replacing the new texture
			//this is the collider that has to be resized in the editor by hand  
			//THE EDITOR is omitted from the release build so I pulled if off code wise
			ResizeBoxCollider();
			// Puts the image centre half its height below the bottom of the text collider, so the
			// image's top edge meets the text's bottom edge.
			Vector3 newPosition = new Vector3(imageObject.position.x
			                                              ,textObject.gameObject.GetComponent<BoxCollider>().bounds.center.y-textObject.gameObject.GetComponent<BoxCollider>().bounds.size.y / 2
			                                              -imageObject.renderer.bounds.size.y/2
			                                              ,imageObject.position.z );
                        
			// If the image's top edge would be above MiddlePosition, it is moved so its top sits
			// exactly at MiddlePosition when there is page text. When str is empty, it only drops
			// by incrementUnit (0.5).
			if(newPosition.y+imageObject.gameObject.renderer.bounds.size.y/2 >middlePositionObject.position.y){
				if(str != string.Empty){
					newPosition.y = middlePositionObject.position.y - imageObject.gameObject.renderer.bounds.size.y/2;
				}else{
					newPosition.y = newPosition.y- incrementUnit;
				}
			}
			imageObject.position = newPosition;


			// A fitting image gets the texture and a relative position; one that crosses or falls
			// below BottomMargin is destroyed and handed back through remainingTexture.
			if(ImageIsOnScreen(imageObject, bottomMarginObject)){
				float growingRectMax = go.transform.FindChild("sus").position.y;
				float growingRectMin = go.transform.FindChild("jos").position.y;
				// Example: with "sus" at y 5, "jos" at y -5 and the image at y 0, positionFromTop
				// = (5 - 0) / (5 - -5) = 0.5.
				positionFromTop =(growingRectMax - imageObject.position.y)/(growingRectMax- growingRectMin);
				imageObject.renderer.material.mainTexture = tex;
			}else{
				allContentFitsInPage = false;
				remainingTexture = tex;
				DestroyImmediate(imageObject.gameObject);
			}

		}else{
			imageObject.gameObject.renderer.enabled = false;
		}
		//screenshot texture settings 
		render_texture = new RenderTexture (512, 512, 16);
		render_texture.isPowerOfTwo = true;
		render_texture.Create ();
		Vector3 rotator = new Vector3(0.0f, 0.0f , cameraRotation);
		go.transform.FindChild ("CameraObject").rotation = Quaternion.Euler (rotator);
		Camera camera = go.transform.FindChild ("CameraObject").gameObject.GetComponent<Camera> ();
		camera.targetTexture = render_texture;
		camera.Render ();
		// ReadPixels copies from the active render texture, so it is made active here and reset to
		// null once the pixels are in tmpTexture.
		RenderTexture.active = render_texture;
		Texture2D tmpTexture = new Texture2D (512, 512, TextureFormat.ARGB32, false);
		tmpTexture.ReadPixels (new Rect (0, 0, render_texture.width, render_texture.height), 0, 0);
		// Apply uploads the read pixels so the material can sample them.
		tmpTexture.Apply ();
		RenderTexture.active = null;
		// The render texture is no longer needed once copied; tmpTexture is what the returned
		// material keeps.
		Object.Destroy (render_texture);
        
		Material textMaterial = new Material(Shader.Find("Diffuse"));
		textMaterial.SetTexture ("_MainTex", tmpTexture);

		// Destroy is deferred to the end of the frame, so the returned material outlives the page
		// object.
		Destroy (go);
		return textMaterial;
	}//end method
	
	/// <summary>
	/// Copies the text renderer's world bounds into the box collider, with the centre taken
	/// relative to the text's position, so the collider bounds read by MakePage match the text just
	/// assigned.
	/// </summary>
	private void ResizeBoxCollider(){
		TextMesh textMesh = go.transform.FindChild("TextToDisplay").GetComponent<TextMesh>();
		BoxCollider boxCollider = (BoxCollider)textMesh.collider;
		Bounds bounds = textMesh.renderer.bounds;
		boxCollider.center = bounds.center - textMesh.transform.position;
		boxCollider.size = bounds.size;
	}//end method
	
	/// <summary>
	/// True when the image lies wholly above BottomMargin. Textures named CP00L00_cutscene_10
	/// always pass.
	/// </summary>
	private bool ImageIsOnScreen(Transform imageContainer, Transform bottomPosition){
		//hackerish exception here
		if(pageTextureRef.name == "CP00L00_cutscene_10"){
			return true;
		}
		Vector3 bottomLimit = new Vector3(imageContainer.position.x, bottomPosition.position.y, imageContainer.position.z);
		// The image's bounds contain the point at the margin's height under its centre, so the
		// image straddles the margin.
		if(imageContainer.renderer.bounds.Contains(bottomLimit)){
			return false;
		}

		// Centre below the margin while not straddling it means the image lies entirely below.
		if(imageContainer.position.y < bottomLimit.y){
			return false;

		}
		return true;
	}
	
	/// <summary>
	/// Returns the index just past the first \paginanoua\ marker, or -1 if there is none; a marker
	/// at index 5 gives 17.
	/// </summary>
	private int TextIsOnScreen(string text)
	{
		int index = text.IndexOf ("\\paginanoua\\");
		if (index == -1) {
			return index;
		} else {
			return index + newPageSeparatorTextLength;
		}
	}//end method


	/// <summary>
	/// Reports whether the last MakePage call placed everything; false means RemainingTexture holds
	/// the leftover image.
	/// </summary>
	public bool AllContentFitsInPage(){
		return allContentFitsInPage;
	}//end method
	
	public Texture2D RemainingTexture(){
		return remainingTexture;
	}//end method
	
	public string RemainingText(){
		return remainingText;
	}//end method
}//end class
