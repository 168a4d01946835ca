/*
 * Drives the diary book: it fades in a backdrop while the journal is open, positions the book
 * holder by level, and opens or closes the book on clicks. A click on DiaryButton calls OpenBook,
 * which plays Book_open_v2 forward, opens the PageTurn journal and blocks clicks; TestFunction
 * later re-enables clicks and freezes the animation. Clicking Open/Close plays the animation
 * backwards and fades out the page arrows and close button. canBeClicked is static, so every
 * instance shares it.
 */
using UnityEngine;

public class TestDiaryClickMeScript : MonoBehaviour {
	
	private bool diaryIsOpened;
	private bool thisInitialised;
	public static bool canBeClicked;
	private GameObject turnPageRightArrow, turnPageLeftArrow;
	private bool increaseAlpha, decreaseAlpha;
	private float alpha;
	private PageTurn journalOperator;
	private bool isVisible;
	
	private GameObject bookHolder;
	private GameObject guiPannel;
	public bool startFromExtras;
	private GameObject butonClose;
	private GameObject referintaBg;
	private float alphaBg;

	// Use this for initialisatizon
	void Start () {
	referintaBg = GameObject.Find("JurnalTransparentBg");
	isVisible = true;
	alpha =0;
	alphaBg=0;
		turnPageLeftArrow = GameObject.Find("TurnPageLeft");
		turnPageRightArrow = GameObject.Find("TurnPageRight");
		butonClose = GameObject.Find("Open/Close");
		ApplyAlpha(0,turnPageLeftArrow);
		ApplyAlpha(0,turnPageRightArrow);
		ApplyAlpha(0,butonClose);
		canBeClicked =true;
		diaryIsOpened=true;
		thisInitialised=false;
		journalOperator = GameObject.Find("Journal").GetComponent<PageTurn>();
		
		bookHolder = GameObject.Find ("Book_Holder");
		guiPannel = GameObject.Find("GUIPannelHolder");
		startFromExtras =false;
		bookHolder.transform.position = new Vector3(0,-3,0);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(journalOperator.isOpen)
{
if(!referintaBg.renderer.enabled){
referintaBg.renderer.enabled = true;
}
// The backdrop fades by 0.1 per frame, about ten frames each way. When closing, the renderer is
// switched off on a frame after alphaBg has reached zero or below.
if(alphaBg<1){
alphaBg+=0.1f;
ApplyAlpha(alphaBg,referintaBg);


}
}
else{
if(referintaBg.renderer.enabled && alphaBg<=0){
referintaBg.renderer.enabled = false;
}

if(alphaBg>0){
alphaBg-=0.1f;
ApplyAlpha(alphaBg,referintaBg);
}
}

		// Levels whose name contains C0 but not cutscene keep the book on the GUI panel, MainMenu
		// parks or slides it, and any other level moves it to (100,100,100) unless the GUI panel
		// is active.
		if(Application.loadedLevelName.Contains("C0") && !Application.loadedLevelName.Contains("cutscene")){
		
		if(!isVisible){
		isVisible = true;
		
		
		}
		
		bookHolder.transform.position = guiPannel.transform.position;
		}
		else if(Application.loadedLevelName.Contains("MainMenu")){
		
		if(startFromExtras){
		
		isVisible = true;
		bookHolder.transform.position = new Vector3(0,0,-30);
		
		}
		else if(bookHolder.transform.position.y>-3){
		
		if(isVisible){
		
		bookHolder.transform.position = new Vector3(bookHolder.transform.position.x,bookHolder.transform.position.y-0.01f,bookHolder.transform.position.z);
		
		}else{
		
		bookHolder.transform.position = new Vector3(0,-3,0);
		
		}
		
		
		}
		
		
		
		}
		else{
		
		if(isVisible)
		{
		isVisible = false;
		
		bookHolder.transform.position = new Vector3(100,100,100);
		
		}
		if(guiPannel.active)
{ 

bookHolder.transform.position = guiPannel.transform.position;
}else

{
bookHolder.transform.position = new Vector3(100,100,100);
}
}
		
		// A journal left open while the animation sits at time 0 is reset. OpenBook starts the
		// animation at 0.02 so this check does not fire on the opening frame.
		if(animation["Book_open_v2"].time ==0 && journalOperator.isOpen == true){
			journalOperator.ResetJournal();
		}
		
		if (Input.GetMouseButtonDown(0)&& canBeClicked==true){
			RaycastHit hit;
			Ray ray;
			if (Application.loadedLevelName.Contains("Main")) 
				ray = GameObject.Find("MainMenuCameraUtil").camera.ScreenPointToRay(Input.mousePosition);
			else
				ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) 
				
			{
				if (hit.collider.name == "DiaryButton" && DialogueManager.thisEnabled == false  && !GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>().CheckIfClickBlockerIsRequered()  && !journalOperator.isOpen)
				{
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
					OpenBook();
				}
				if(hit.collider.name == "Open/Close" && journalOperator.isOpen){
				// Closing only acts once the fade-in has brought the close button to full alpha.
				if(butonClose.renderer.material.color.a >=1){
				GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click", 1f, false);
				if(startFromExtras == true){
				startFromExtras = false;
				}
					GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Book_closing", 1f, false);
				decreaseAlpha = true;
				increaseAlpha = false;
				animation["Book_open_v2"].speed = -1;
				journalOperator.CloseJournal();
				canBeClicked = false;
				}
				}
			}
		}
		// The fade-in waits for canBeClicked, which OpenBook clears, so the arrows appear only
		// after TestFunction restores it.
		if(increaseAlpha == true && canBeClicked ==true){
		if(alpha<1){
		
		alpha+=0.1f;
		ApplyAlpha(alpha,turnPageLeftArrow);
		ApplyAlpha(alpha,turnPageRightArrow);
		ApplyAlpha(alpha,butonClose);
		}
		else{
		increaseAlpha = false;
		}
		}
		if(decreaseAlpha == true){
		if(alpha > 0){
		alpha -= 0.1f;
			ApplyAlpha(alpha,turnPageLeftArrow);
			ApplyAlpha(alpha,turnPageRightArrow);
			ApplyAlpha(alpha,butonClose);
		}else{
		decreaseAlpha = false;
		}
		}
	}
	
	
	
	public void OpenBook(){
		GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("Book_opening", 1f, false);
		increaseAlpha = true;
		animation["Book_open_v2"].time = 0.02f;
		animation["Book_open_v2"].speed = 1;
		
		journalOperator.OpenJournal(journalOperator.currentChapiter, journalOperator.currentPage);
		
		journalOperator.StopFloating();
		canBeClicked = false;
	}
	
	private void TestFunction(){
		
		
		
		
		if(journalOperator.isOpen == false){
			
			journalOperator.StartFloating();
		}
		
		canBeClicked = true;

		
		animation["Book_open_v2"].speed = 0;
	}
	
	/// <summary>
	/// Color is a struct, so the copy is changed and then written back to the material.
	/// </summary>
	private void ApplyAlpha(float alpha,GameObject go){
		Color tempColor;
		tempColor=go.renderer.material.color;
		tempColor.a=alpha;
		go.renderer.material.color = tempColor;
	}
	
}
