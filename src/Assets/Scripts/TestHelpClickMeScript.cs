/*
 * Runs the help scroll: clicking HelpButton opens a six-page scroll, the arrow buttons page
 * through textures, and closeScrollButton closes it. OpenScroll and CloseScroll play
 * Scroll_open_v2 and the MaxAnim on help_scroll forward or backward. helpIsOpened changes only in
 * TestFunction, which also starts the button fade-in when it becomes true. Each Update steps the
 * button alpha by 0.1 and, once the buttons are fully shown, fades in the TransparentBgScroll
 * backdrop. Clicks are ignored while this object's animation plays.
 */
using UnityEngine;

public class TestHelpClickMeScript : MonoBehaviour {
	
	private bool helpIsOpened;
	private bool thisInitialised;
	public float alpha;
	private bool increaseAlpha;
	public bool decreaseAlpha;
	private GameObject sageataStanga, sageataDreapta, closeButton;
	public int currentScrollPage;
	private bool activateBgScroll;
	
	private float alphaBgScroll;

	// Use this for initialization
	void Start () {
	currentScrollPage = 1;
	
	sageataDreapta = GameObject.Find("nextPageScrollButton");
		sageataStanga = GameObject.Find("prevPageScrollButton");
		closeButton = GameObject.Find("closeScrollButton");
		
		alpha = 0;
		thisInitialised=false;
		
		helpIsOpened = false;
		ApplyAlpha(0,sageataDreapta);
		ApplyAlpha(0,sageataStanga);
		ApplyAlpha(0,closeButton);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once, on the first frame: hides the backdrop and the previous-page arrow, since
		// currentScrollPage starts at 1.
		if(thisInitialised == false){//sporadic error - may not be necessary 
			thisInitialised = true;
			ApplyAlpha(0,GameObject.Find("TransparentBgScroll"));
			GameObject.Find("prevPageScrollButton").renderer.enabled = false;
		}
		
		
		
		if (Input.GetMouseButtonDown(0)&&!animation.isPlaying){
			RaycastHit hit;
			Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) 
				
			{
				
				// Help opens only when no dialogue is running, no click blocker is needed and at
				// least one level object is still unfound.
				if (hit.collider.name == "HelpButton" && DialogueManager.thisEnabled == false && !GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered()&& HorizontalGUIObjectTextList.totalLevelObjectNotFoundCount !=0 )
				{
				// Nothing happens once the level trigger is found and the dialogue manager reports
				// its exit condition.
				if(GameObject.Find("Main Camera").GetComponent<HiddenObjectLevelUserInteraction>().levelTriggerFound && DialogueManager.dialogueManagerExitCondition){
				}
				else{
				// In levels whose name contains Mini, help opens only if SkipMinigame, after
				// refreshing, does not block its skip button.
				if (Application.loadedLevelName.Contains("Mini")) 
					{
						GameObject.Find("Main Camera").GetComponent<SkipMinigame>().refreshBlockSkipButtonStatus();
						if(!GameObject.Find("Main Camera").GetComponent<SkipMinigame>().blockSkipButton){
							GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);			
							if(helpIsOpened==false){
							OpenScroll();
							GameObject.Find("TransparentBgScroll").GetComponent<BoxCollider>().enabled=true;
							ApplyAlpha(0,GameObject.Find("TransparentBgScroll"));
							}
						}
					}
					else
						{
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);			
						if(helpIsOpened==false){
						OpenScroll();
						GameObject.Find("TransparentBgScroll").GetComponent<BoxCollider>().enabled=true;
						ApplyAlpha(0,GameObject.Find("TransparentBgScroll"));
						}
						}
					
				
				}
				
				}
				if(hit.collider.name == "closeScrollButton" && DialogueManager.thisEnabled == false && !GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered() && helpIsOpened==true)
				{
				GameObject.Find("TransparentBgScroll").GetComponent<BoxCollider>().enabled= false;
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);	
				
				
					CloseScroll();
					decreaseAlpha=true;
					ApplyAlpha(0,GameObject.Find("TransparentBgScroll"));
				}
				
				if(hit.collider.name == "nextPageScrollButton" && DialogueManager.thisEnabled == false && !GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered()){
					
					// Pages run from 1 to 6. At page 6 the next arrow is hidden, but its collider
					// stays on, so a further click only rewrites the page number.
					if(currentScrollPage<6){
					currentScrollPage++;
					changePageTexture(currentScrollPage);
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
					}
					GameObject.Find("PageNumberScroll").GetComponent<TextMesh>().text = currentScrollPage.ToString();
					if(currentScrollPage == 6){
					GameObject.Find("nextPageScrollButton").renderer.enabled = false;
					}
					else{
					GameObject.Find("nextPageScrollButton").renderer.enabled = true;
					}
					GameObject.Find("prevPageScrollButton").renderer.enabled = true;
				}
				if(hit.collider.name == "prevPageScrollButton" && DialogueManager.thisEnabled == false && !GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered()){
					// Mirrors the next-page step: reaching page 1 hides the previous arrow, and
					// any step back shows the next arrow again.
					if(currentScrollPage>1){
						currentScrollPage--;
						changePageTexture(currentScrollPage);
						GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
						if(currentScrollPage == 1){
						GameObject.Find("prevPageScrollButton").renderer.enabled = false;
						}
						else{
						
						GameObject.Find("prevPageScrollButton").renderer.enabled = true;
						}
						GameObject.Find("nextPageScrollButton").renderer.enabled = true;
					}
					GameObject.Find("PageNumberScroll").GetComponent<TextMesh>().text = currentScrollPage.ToString();
				}
		
			
			}
			if(GameObject.Find("closeScrollButton").collider.enabled == true)
			{
				GameObject.Find("closeScrollButton").collider.enabled = false;
				GameObject.Find("closeScrollButton").collider.enabled = true;
			}
			if(GameObject.Find("nextPageScrollButton").collider.enabled == true)
			{
				GameObject.Find("nextPageScrollButton").collider.enabled = false;
				GameObject.Find("nextPageScrollButton").collider.enabled = true;
			}
			if(GameObject.Find("prevPageScrollButton").collider.enabled == true)
			{
				GameObject.Find("prevPageScrollButton").collider.enabled = false;
				GameObject.Find("prevPageScrollButton").collider.enabled = true;
			}
		}
		if(increaseAlpha == true){
			if(alpha<1){
			alpha+=0.1f;
			ApplyAlpha(alpha,sageataDreapta);
			ApplyAlpha(alpha,sageataStanga);
			ApplyAlpha(alpha,closeButton);
			}
			else{

			// The buttons are fully shown, so the backdrop fade starts from 0 on the following
			// frames.
			increaseAlpha = false;
			activateBgScroll = true;
			alphaBgScroll = 0;
			}
		}
		if(decreaseAlpha == true){
			if(alpha>0){
			alpha-=0.1f;
			ApplyAlpha(alpha,sageataDreapta);
			ApplyAlpha(alpha,sageataStanga);
			ApplyAlpha(alpha,closeButton);
			}
			else{
				decreaseAlpha = false;
			}
		}
		if(activateBgScroll){
		if(alphaBgScroll <1){
		alphaBgScroll +=0.1f;
		ApplyAlpha(alphaBgScroll,GameObject.Find("TransparentBgScroll"));
		}else{
		activateBgScroll = false;
		}
		
		}
		
		
	}
	
	void changePageTexture(int currentScrollPage){
	// Page numbers get a leading zero, so page 3 loads helpTextures/Help_03 from Resources; this
	// pattern only fits pages 1 to 9.
	Texture2D scrollTexture = (Texture2D) Resources.Load("helpTextures/Help_0"+currentScrollPage);
	GameObject.Find("ScrollMiddlePage").renderer.material.SetTexture("_MainTex",scrollTexture);
	}
	
	private void TestFunction (){
		// Each call flips helpIsOpened, which both the Help and close click handlers test. Only
		// the flip to true starts the fade-in.
		helpIsOpened = !helpIsOpened;
		if(helpIsOpened)
		{
			Debug.Log("scrol opened");
			increaseAlpha = true;
		}
	}
	
	public void OpenScroll(){
		changePageTexture(currentScrollPage);
		GameObject.Find("PageNumberScroll").GetComponent<TextMesh>().text = currentScrollPage.ToString();
		// Reopening keeps the last page; the arrow renderers are reset here only when that page is
		// 1.
		if(currentScrollPage ==1){
		GameObject.Find("nextPageScrollButton").renderer.enabled = true;
		GameObject.Find("prevPageScrollButton").renderer.enabled = false;
		}
		GameObject.Find("ScrollColider").GetComponent<BoxCollider>().enabled = true;
		animation["Scroll_open_v2"].time = 0.0f;
		animation["Scroll_open_v2"].speed = 1;
		animation.Play("Scroll_open_v2");
		GameObject.Find("help_scroll").GetComponent<MaxAnim>().StartAnimation();
	}
	public void CloseScroll(){
		GameObject.Find("ScrollColider").GetComponent<BoxCollider>().enabled = false;
		// Plays backwards from 1.2 seconds. MaxAnim.RewindAnimation likewise plays Take 001
		// backwards from 2 seconds before its end.
		animation["Scroll_open_v2"].time = 1.2f;
		animation["Scroll_open_v2"].speed = -1;
		animation.Play("Scroll_open_v2");
		GameObject.Find("help_scroll").GetComponent<MaxAnim>().RewindAnimation();
	}
	/// <summary>
	/// Color is a struct, so the copy is changed and then assigned back to the material.
	/// </summary>
	private void ApplyAlpha(float alpha,GameObject go){
		Color tempColor;
		tempColor=go.renderer.material.color;
		tempColor.a=alpha;
		go.renderer.material.color = tempColor;
	}
}
