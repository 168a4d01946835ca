/*
 * Drives a 3D journal that keeps per-chapter lists of page text, image names and cutscene scene
 * names, and responds to mouse clicks by turning pages, jumping chapters or loading a cutscene.
 * Update raycasts each idle frame and sets the chapter, page and direction flags before calling
 * TurnPageRight or TurnPageLeft. Those methods move currentPage and call ShowCurrentPage, which
 * renders one or two entries into textures through DynamicallyMakeTexture and places them in the
 * material slots of the page meshes. ShowCurrentPage leaves singlePageLeft, doublePageRight,
 * firstOpen and currentPage set, so one render decides the step of the next turn. OpenJournal must
 * run before CloseJournal or ResetJournal, because its render looks up the page and trigger
 * objects that those methods use.
 */
using UnityEngine;
using System.Collections.Generic;

public class PageTurn : MonoBehaviour
{
	/// <summary>
	/// Page entries per chapter, indexed by page number. The text, image and cutscene lists of a
	/// chapter are read with the same index, so the image and cutscene lists must be at least as
	/// long as the text list.
	/// </summary>
	public List<string> textToDisplayCap1 = new List<string>();
	public List<string> textToDisplayCap2 = new List<string>();
	public List<string> textToDisplayCap3 = new List<string>();
	public List<string> textToDisplayCap4 = new List<string>();
	
	/// <summary>
	/// Image names, loaded with Resources.Load under the "DiaryAssets/" prefix added by
	/// SelectImageToDisplay.
	/// </summary>
	public List<string> imagesToDisplayCap1 = new List<string>();
	public List<string> imagesToDisplayCap2 = new List<string>();
	public List<string> imagesToDisplayCap3 = new List<string>();
	public List<string> imagesToDisplayCap4 = new List<string>();
	
	/// <summary>
	/// Scene names that a page links to. An empty entry means the page has no link, and PageHasLink
	/// then moves its trigger away.
	/// </summary>
	public List<string> startCutSceneCap1 = new List<string>();
	public List<string> startCutSceneCap2 = new List<string>();
	public List<string> startCutSceneCap3 = new List<string>();
	public List<string> startCutSceneCap4 = new List<string>();
	
	/// <summary>
	/// Chapter-indexed views of the twelve lists, filled by UpdateDiaryPages. Indexes 0 to 3 must
	/// exist before Update or OpenJournal reads them.
	/// </summary>
	public List<List<string>> textArrayList = new List<List<string>>();
	public List<List<string>> imagesArrayList = new List<List<string>>();
	public List<List<string>> cutScenesArrayList = new List<List<string>>();
	
	/// <summary>
	/// Only page2, page3 and page4 are assigned, and only inside ShowCurrentPage.
	/// </summary>
	private GameObject page1;
	private GameObject page2;
	private GameObject page3;
	private GameObject page4;
	private GameObject page5;
	private GameObject page6;
	
	/// <summary>
	/// True after opening or a right turn, false after a left turn. ShowCurrentPage reads it to
	/// know how the previous turn left the material slots.
	/// </summary>
	private bool middlePageIsOnLeft = false;
	
	/// <summary>
	/// Index of the entry rendered most recently. When a spread shows two whole entries, it points
	/// at the later of the two.
	/// </summary>
	public int currentPage = 0;
	/// <summary>
	/// Recomputed as entry count minus 2 on every render. A right click turns within the chapter
	/// only while currentPage is below this value.
	/// </summary>
	private int totalPages = 4;
	/// <summary>
	/// Chapter index from 0 to 3. It also picks which Cap tab is highlighted.
	/// </summary>
	public int currentChapiter = 0;
	
	public bool isOpen = false;
	
	/// <summary>
	/// Step sizes for the next turn. ShowCurrentPage clears them and then sets them again;
	/// TurnPageLeft steps by 1 instead of 2 when singlePageLeft is set, and TurnPageRight steps by
	/// 2 instead of 1 when doublePageRight is set.
	/// </summary>
	private bool singlePageLeft = false;
	private bool doublePageRight = false;

	private GameObject turningPage;
	private GameObject journal;
	private GameObject startCutscene1;
	private GameObject startCutscene2;
	
	public bool boneIsInPosition{ get; set; }
	
	/// <summary>
	/// Set when a render advanced currentPage to the right-hand entry, or after a tab jump.
	/// CloseJournal and ResetJournal step currentPage back by one while it is set, and in chapter 0
	/// it blocks left turns at page 2 or lower.
	/// </summary>
	private bool firstOpen = false;
	
	/// <summary>
	/// Direction of the last click. PageHasLink clears both flags each time it runs.
	/// </summary>
	private bool toTheLeft = false;
	private bool toTheRight = false;
	
	/// <summary>
	/// Tracks whether the cutscene cursor is showing, so the hardware cursor is switched only when
	/// hovering changes.
	/// </summary>
	private bool cutsceneCursor = false;
	
	/// <summary>
	/// Set when a turn has crossed into another chapter. While it is set, a turn near the chapter
	/// edge crosses chapters instead of turning within the chapter.
	/// </summary>
	private bool amSchimbatCapitolul = false;
	/// <summary>
	/// Set when a left click at page 1 or lower moves to the previous chapter. The next left render
	/// with the middle page on the left then copies the live materials before rebuilding, unless a
	/// tab was clicked.
	/// </summary>
	private bool repairChapiterChangePictures = false;
	
	/// <summary>
	/// Set by a tab click and cleared by the next left render that takes the ordinary rebuild path.
	/// </summary>
	private bool chapiterButtonWasClicked = false;
	
	private GameObject book;
	
	// Use this for initialization
	void Start ()
	{
		// Appends an empty entry to every list, even a filled one, so each list has at least index
		// 0. The extra entry is included in every Count-based threshold below.
		textToDisplayCap1.Add(string.Empty);
		textToDisplayCap2.Add(string.Empty);
		textToDisplayCap3.Add(string.Empty);
		textToDisplayCap4.Add(string.Empty);
		
		imagesToDisplayCap1.Add(string.Empty);
		imagesToDisplayCap2.Add(string.Empty);
		imagesToDisplayCap3.Add(string.Empty);
		imagesToDisplayCap4.Add(string.Empty);
		
		startCutSceneCap1.Add(string.Empty);
		startCutSceneCap2.Add(string.Empty);
		startCutSceneCap3.Add(string.Empty);
		startCutSceneCap4.Add(string.Empty);
		
		turningPage = GameObject.Find("jurnal_open_middlePage");
		journal = GameObject.Find("jurnal_open");
		book = GameObject.Find("Book");
		
		StartFloating();
		
		// The chapter views hold references to the lists, so entries added later are visible
		// through them.
		UpdateDiaryPages();
	}
	
	/// <summary>
	/// Each call appends the four chapters again. A second call without ClearMainLists adds them at
	/// indexes 4 to 7, while indexes 0 to 3 keep the same lists.
	/// </summary>
	public void UpdateDiaryPages()
	{
		textArrayList.Add(textToDisplayCap1);
		textArrayList.Add(textToDisplayCap2);
		textArrayList.Add(textToDisplayCap3);
		textArrayList.Add(textToDisplayCap4);
		
		imagesArrayList.Add(imagesToDisplayCap1);
		imagesArrayList.Add(imagesToDisplayCap2);
		imagesArrayList.Add(imagesToDisplayCap3);
		imagesArrayList.Add(imagesToDisplayCap4);
		
		cutScenesArrayList.Add(startCutSceneCap1);
		cutScenesArrayList.Add(startCutSceneCap2);
		cutScenesArrayList.Add(startCutSceneCap3);
		cutScenesArrayList.Add(startCutSceneCap4);
	}
	
	/// <summary>
	/// After clearing, UpdateDiaryPages must run again before anything indexes the views.
	/// </summary>
	private void ClearMainLists()
	{
		textArrayList.Clear();
		imagesArrayList.Clear();
		cutScenesArrayList.Clear();
	}
	
	/// <summary>
	/// Adds an empty entry only to lists that are empty, unlike Start, which appends
	/// unconditionally. The chapter views are left unchanged.
	/// </summary>
	public void CustomConstructor()
	{
		if(textToDisplayCap1.Count == 0)
		{
			textToDisplayCap1.Add(string.Empty);
		}
		
		if(textToDisplayCap2.Count == 0)
		{
			textToDisplayCap2.Add(string.Empty);
		}
		
		if(textToDisplayCap3.Count == 0)
		{
			textToDisplayCap3.Add(string.Empty);
		}
		
		if(textToDisplayCap4.Count == 0)
		{
			textToDisplayCap4.Add(string.Empty);
		}
		
		if(imagesToDisplayCap1.Count == 0)
		{
			imagesToDisplayCap1.Add(string.Empty);
		}
		
		if(imagesToDisplayCap2.Count == 0)
		{
			imagesToDisplayCap2.Add(string.Empty);
		}
		
		if(imagesToDisplayCap3.Count == 0)
		{
			imagesToDisplayCap3.Add(string.Empty);
		}
		
		if(imagesToDisplayCap4.Count == 0)
		{
			imagesToDisplayCap4.Add(string.Empty);
		}
		
		if(startCutSceneCap1.Count == 0)
		{
			startCutSceneCap1.Add(string.Empty);
		}
		
		if(startCutSceneCap2.Count == 0)
		{
			startCutSceneCap2.Add(string.Empty);
		}
		
		if(startCutSceneCap3.Count == 0)
		{
			startCutSceneCap3.Add(string.Empty);
		}
		
		if(startCutSceneCap4.Count == 0)
		{
			startCutSceneCap4.Add(string.Empty);
		}
	}
	
	/// <summary>
	/// Needs an Animation component on this object with a clip named "JournalFloatAnimation".
	/// </summary>
	public void StartFloating()
	{
		animation["JournalFloatAnimation"].speed = 0.3f;
		animation.playAutomatically = true;
	}
	
	public void StopFloating()
	{
		// Rewinds the clip and sets its speed to 0, so the journal freezes on the first frame.
		animation["JournalFloatAnimation"].time = 0;
		animation["JournalFloatAnimation"].speed = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Clicks are handled only while the static flag allows them and the turning page is not
		// animating, so clicks made during a turn are dropped.
		if(TestDiaryClickMeScript.canBeClicked)
		{
			if(!turningPage.animation.isPlaying)
			{
				if(isOpen)
				{
					// Moves the bone once per idle period. The else branch at the bottom clears
					// the flag while a turn animates, so MoveBone runs again afterwards.
					if(!boneIsInPosition)
					{
						boneIsInPosition = true;
						GameObject.Find("Bone041").GetComponent<MoveBoneForDiary>().MoveBone();
					}
					
					// Tab Cap(i) lights for chapter i-1; for example, chapter 2 lights Cap3 and
					// clears the other three tabs.
					for(int i = 1; i <= 4; i++)
					{
						if(currentChapiter == i-1)
						{
							GameObject.Find("Cap"+i).GetComponent<ChangeButtonStates>().hasBgState = true;
						}
						else
						{
							GameObject.Find("Cap"+i).GetComponent<ChangeButtonStates>().hasBgState = false;
						}
					}
					
					Ray ray;
					
					// The main menu scene casts its ray from its own camera.
					if(Application.loadedLevelName.Contains("MainMenu"))
					{
						ray = GameObject.Find("MainMenuCameraUtil").camera.ScreenPointToRay(Input.mousePosition);
					}
					else
					{
						ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(Input.mousePosition);
					}
				
					RaycastHit hit;
				
					if(Physics.Raycast(ray,out hit))
					{
						// Colliders are matched by name prefix (IndexOf returns 0).
						if(hit.collider.name.IndexOf("StartCutScene1") == 0 || hit.collider.name.IndexOf("StartCutScene2") == 0)
						{
							if(!cutsceneCursor)
							{
								cutsceneCursor = true;
								HardwareCursorManager.SetCursorCutScene();
							}
						}
						else
						{
							if(cutsceneCursor)
							{
								cutsceneCursor = false;
								HardwareCursorManager.SetCursorArrow();
							}
						}
						
						if(Input.GetButtonDown("Fire1"))
						{
							if(hit.collider.name.IndexOf("TurnPageLeft") == 0)
							{
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								
								toTheLeft = true;
								
								// Above page 1 the turn stays within the chapter. At page 1 or 0
								// it goes to the previous chapter, if there is one.
								if(currentPage > 1)
								{									
									if(amSchimbatCapitolul)
									{
										// Crossing back: if the previous chapter has 7 entries,
										// totalPages becomes 5 and currentPage 6, and
										// singlePageLeft makes TurnPageLeft render entry 5.
										if(currentPage == 2)
										{
											amSchimbatCapitolul = true;
											
											middlePageIsOnLeft = true;
											
											currentChapiter--;
											
											totalPages = textArrayList[currentChapiter].Count - 2;
											
											currentPage = textArrayList[currentChapiter].Count - 1;
											
											singlePageLeft = true;
											
											TurnPageLeft();
										}
										else
										{
											amSchimbatCapitolul = false;
											
											firstOpen = false;
											
											TurnPageLeft();
										}
									}
									else
									{
										if(firstOpen)
										{
											// In chapter 0, after a tab jump or a two-entry
											// spread, page 2 or below is the start of the book, so
											// the click does nothing.
											if(currentChapiter == 0)
											{
												if(currentPage <= 2)
												{
													//DO NOTHING
												}
												else
												{
													amSchimbatCapitolul = false;
											
													firstOpen = false;
										
													TurnPageLeft();
												}
											}
											else
											{
												amSchimbatCapitolul = false;
											
												firstOpen = false;
										
												TurnPageLeft();
											}
										}
										else
										{
											amSchimbatCapitolul = false;
											
											firstOpen = false;
											
											TurnPageLeft();
										}
									}
								}
								else if(currentChapiter > 0)
								{
									// Same crossing as above, but it also sets
									// repairChapiterChangePictures so the render copies the live
									// materials first.
									amSchimbatCapitolul = true;
									
									middlePageIsOnLeft = true;
									
									currentChapiter--;
									
									totalPages = textArrayList[currentChapiter].Count - 2;
									
									currentPage = textArrayList[currentChapiter].Count - 1;
									
									singlePageLeft = true;
									
									repairChapiterChangePictures = true;
									
									TurnPageLeft();
								}
							}
						
							if(hit.collider.name.IndexOf("TurnPageRight") == 0)
							{
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								
								toTheRight = true;
								
								if(currentPage < totalPages)
								{
									if(amSchimbatCapitolul)
									{
										// Right after a chapter change, if fewer than three
										// entries lie past currentPage, the turn moves to the next
										// chapter. With 6 entries and currentPage 3: 5 < 6, so it
										// crosses.
										if(textArrayList[currentChapiter].Count-1 < currentPage+3)
										{
											if(currentChapiter < 3)
											{
												// A chapter counts as having content only when it
												// has more than two entries.
												if(textArrayList[currentChapiter+1].Count > 2)
												{
													amSchimbatCapitolul = true;
													currentChapiter++;
													totalPages = textArrayList[currentChapiter].Count - 2;
													// -1 makes TurnPageRight render from entry 0, or
													// from entry 1 if doublePageRight is set.
													currentPage = -1;
												
													TurnPageRight();
												}
											}
										}
										else
										{
											firstOpen = false;
											
											TurnPageRight();
											
											amSchimbatCapitolul = false;
										}
									}
									else
									{
										firstOpen = false;
										
										TurnPageRight();
										
										amSchimbatCapitolul = false;
									}
								}
								else if(currentChapiter < 3)
								{
									if(textArrayList[currentChapiter+1].Count > 2)
									{
										amSchimbatCapitolul = true;
										
										currentChapiter++;
										
										totalPages = textArrayList[currentChapiter].Count - 2;
																			
										// From 0, TurnPageRight renders entry 1, or entry 2 if
										// doublePageRight is set.
										currentPage = 0;
									
										TurnPageRight();
									}
								}
							}
						
							// Records the current level in the static fields of
							// StartCutsceneFromDiary and loads the scene named in the trigger's
							// StoreLink. It then moves the journal objects out of view, disables
							// the main camera and destroys all sounds.
							if(hit.collider.name.IndexOf("StartCutScene1") == 0 || hit.collider.name.IndexOf("StartCutScene2") == 0)
							{
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								
								Debug.Log("start cutscene"+hit.collider.GetComponent<StoreLink>().storedLink);
							
								StartCutsceneFromDiary.startFromDiary = true;
							
								StartCutsceneFromDiary.levelName = Application.loadedLevelName;
								
								Application.LoadLevel(hit.collider.GetComponent<StoreLink>().storedLink);
								
								GameObject.Find("JurnalTransparentBg").transform.position = new Vector3(100, 100, 100);
								
								GameObject.Find("Main Camera").camera.enabled = false;
								
								GameObject.Find("Book_Holder").transform.position = new Vector3(0, 0, -30);
								
								GameObject.Find("Main Camera").GetComponent<SoundManager>().DestroyAllSounds();
							}
							
							string capName = "Cap";
						
							if(hit.collider.name.IndexOf(capName) == 0)
							{
								GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound("GUI_Button_Click",1,false);
								
								chapiterButtonWasClicked = true;

								// The chapter comes from the digits after "Cap": "Cap3" gives
								// chapter 2. A name with a non-integer suffix makes int.Parse
								// throw.
								int capInt = int.Parse(hit.collider.name.Substring(capName.Length, hit.collider.name.Length-capName.Length))-1;
							
								// Tabs for chapters without content, and the tab of the current
								// chapter, do nothing.
								if(textArrayList[capInt].Count > 2)
								{
									if(capInt > currentChapiter)
									{
										toTheRight = true;
										
										firstOpen = true;
										// -1 together with a cleared doublePageRight makes
										// TurnPageRight render from entry 0.
										currentPage = -1;
										currentChapiter = capInt;
										doublePageRight = false;
										singlePageLeft = true;
										TurnPageRight();
									}
									if(capInt < currentChapiter)
									{
										toTheLeft = true;
										
										firstOpen = true;
										// 2 together with singlePageLeft makes TurnPageLeft step
										// to 1, so a backward jump opens at entry 1.
										currentPage = 2;
										currentChapiter = capInt; 
										singlePageLeft = true;
										doublePageRight = false;  
										TurnPageLeft();
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Re-arms the bone move for when the turning animation ends.
				boneIsInPosition = false;
			}
		}
	}
	
	string SelectTextToDisplay(int _currentChapiter, int _currentPage)
	{
		// Throws when either index is out of range, including the +1 and -1 neighbours that
		// ShowCurrentPage asks for.
		return textArrayList[_currentChapiter][_currentPage];
	}
	
	string SelectImageToDisplay(int _currentChapiter, int _currentPage)
	{
		return "DiaryAssets/"+imagesArrayList[_currentChapiter][_currentPage];
	}
	
	/// <summary>
	/// Uses the currentChapiter field, not a parameter.
	/// </summary>
	string PutLink(int pageNumber)
	{
		return cutScenesArrayList[currentChapiter][pageNumber];
	}
	
	/// <summary>
	/// Renders entry _currentPage and, if it fits, a neighbour: the next entry on a right turn, the
	/// previous entry on a left turn. Text that overflows an entry continues on the facing page
	/// without a link. It repositions and enables or disables both cutscene triggers, sets the turn
	/// flags, and may move currentPage by one.
	/// </summary>
	void ShowCurrentPage(int _currentPage, bool right)
	{
		totalPages = textArrayList[currentChapiter].Count - 2;
		
		page2 = GameObject.Find("Page2Jurnal");
		page3 = GameObject.Find("RotatingPageJurnal");
		page4 = GameObject.Find("Page4Jurnal");
		
		startCutscene1 = GameObject.Find("StartCutScene1");
		startCutscene2 = GameObject.Find("StartCutScene2");
		
		// Both triggers start enabled. Each branch disables the trigger whose page has no link or
		// holds overflow text.
		startCutscene1.collider.enabled = true;
		startCutscene2.collider.enabled = true;
		
		singlePageLeft = false;
		doublePageRight = false;
		
		// Two new PageTexture instances are made on every render, placed at x 20 and x 80.
		GameObject dynamicPage1 = (GameObject)Instantiate(Resources.Load("PageTexture"), new Vector3(20, 0, 0), Quaternion.identity);
		GameObject dynamicPage2;
		DynamicallyMakeTexture makeDynamicText1 = dynamicPage1.GetComponent<DynamicallyMakeTexture>();
		
		dynamicPage2 = (GameObject)Instantiate(Resources.Load("PageTexture"), new Vector3(80, 0, 0), Quaternion.identity);
		DynamicallyMakeTexture makeDynamicText2 = dynamicPage2.GetComponent<DynamicallyMakeTexture>();
		
		// Renderer.materials returns a copy of the array, so the edited arrays only take effect
		// when assigned back at the end.
		Material[] matToRotate = page4.renderer.materials;
		Material[] matToShowOnRotate = page3.renderer.materials;
		Material[] matToStaticShown = page2.renderer.materials;
		
		// Pages written to slot [0] use 88.3, and pages written to slot [1] use 91.5.
		float textHeight1 = 88.3f;
		float textHeight2 = 91.5f;
		
		if(right)
		{
			// The previous turn was also to the right. The spread is shifted first and applied at
			// once: page3 slot 0 takes page4 slot 0, and page2 slot 1 takes page3 slot 1. The new
			// spread is then drawn over it.
			if(middlePageIsOnLeft)
			{
				repairChapiterChangePictures = false;
				matToShowOnRotate[0] = matToRotate[0];
				matToStaticShown[1] = matToShowOnRotate[1];
				page3.renderer.materials = matToShowOnRotate;
				page2.renderer.materials = matToStaticShown;
			
				matToShowOnRotate[1] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight2, PutLink(_currentPage));
				
				if(!PageHasLink(_currentPage, startCutscene1, makeDynamicText1.positionFromTop))
				{
					startCutscene1.collider.enabled = false;
				}
			
				// When the entry overflows, its remainder fills slot 0 of page4 with no link, and
				// the next left turn steps by one.
				if(!makeDynamicText1.AllContentFitsInPage())
				{
					startCutscene2.collider.enabled = false;
					
					//The current page doesnt hold all the text
					matToRotate[0] = makeDynamicText2.MakePage(makeDynamicText1.RemainingText(), _currentPage+1, makeDynamicText1.RemainingTexture(), textHeight1, string.Empty);
					
					singlePageLeft = true;
				}
				else
				{	
					matToRotate[0] = makeDynamicText2.MakePage(SelectTextToDisplay(currentChapiter, _currentPage+1), _currentPage+1, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage+1)), textHeight1, PutLink(_currentPage+1));
					
					// Both entries fit, so currentPage moves to the later entry; for example 3
					// becomes 4, and the next right turn starts at 5.
					if(makeDynamicText2.AllContentFitsInPage())
					{	
						firstOpen = true;
						currentPage++;
						
						if(!PageHasLink(currentPage, startCutscene2, makeDynamicText2.positionFromTop))
						{
							startCutscene2.collider.enabled = false;
						}
					}
					else
					{
						singlePageLeft = true;
						
						startCutscene2.collider.enabled = false;
					}
				}
			}
			else
			{
				// The previous state was a left turn, so the slots are written without shifting.
				repairChapiterChangePictures = false;
				matToShowOnRotate[1] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight2, PutLink(_currentPage));
				
				if(!PageHasLink(_currentPage, startCutscene1, makeDynamicText1.positionFromTop))
				{
					startCutscene1.collider.enabled = false;
				}
				
				if(!makeDynamicText1.AllContentFitsInPage())
				{
					startCutscene2.collider.enabled = false;
					
					//The current page doesnt hold all the text
					matToRotate[0] = makeDynamicText2.MakePage(makeDynamicText1.RemainingText(), _currentPage+1, makeDynamicText1.RemainingTexture(), textHeight1, string.Empty);
					
					singlePageLeft = true;
				}
				else
				{
					matToRotate[0] = makeDynamicText2.MakePage(SelectTextToDisplay(currentChapiter, _currentPage+1), _currentPage+1, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage+1)), textHeight1, PutLink(currentPage+1));
					
					if(makeDynamicText2.AllContentFitsInPage())
					{	
						firstOpen = true;
						currentPage++;
						
						if(!PageHasLink(currentPage, startCutscene2, makeDynamicText2.positionFromTop))
						{
							startCutscene2.collider.enabled = false;
						}
					}
					else
					{	
						startCutscene2.collider.enabled = false;
						
						singlePageLeft = true;
					}
				}
				
			}
		}
		else
		{
			if(middlePageIsOnLeft)
			{
				// Left render: the requested entry goes to page2 slot 1.
				matToStaticShown[1] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight2, PutLink(_currentPage));
				
				if(!makeDynamicText1.AllContentFitsInPage())
				{
					startCutscene2.collider.enabled = false;
					
					matToShowOnRotate[0] = makeDynamicText2.MakePage(makeDynamicText1.RemainingText(), _currentPage+1, makeDynamicText1.RemainingTexture(), textHeight1, string.Empty);
				
					singlePageLeft = true;
				}
				else
				{
					// For a chapter crossing that was not made by a tab, the live slots are copied
					// from the renderers first, then both entries are rebuilt.
					if(repairChapiterChangePictures && !chapiterButtonWasClicked)
					{
						matToRotate[0] = GameObject.Find("RotatingPageJurnal").renderer.materials[0];
						matToShowOnRotate[1] = GameObject.Find("Page2Jurnal").renderer.materials[1];
						
						matToShowOnRotate[0] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight1, PutLink(_currentPage));
						matToStaticShown[1] = makeDynamicText2.MakePage(SelectTextToDisplay(currentChapiter, _currentPage-1), _currentPage-1, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage-1)), textHeight2, PutLink(_currentPage-1));
						
						repairChapiterChangePictures = false;
					}
					else
					{
						chapiterButtonWasClicked = false;
						
						matToShowOnRotate[0] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight1, PutLink(_currentPage));
						matToStaticShown[1] = makeDynamicText2.MakePage(SelectTextToDisplay(currentChapiter, _currentPage-1), _currentPage-1, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage-1)), textHeight2, PutLink(_currentPage-1));
					}
					
					if(!PageHasLink(_currentPage, startCutscene2, makeDynamicText1.positionFromTop))
					{
						startCutscene2.collider.enabled = false;
					}
					
					// The previous entry fits, so currentPage steps back to it (for example 5
					// becomes 4), and doublePageRight makes the next right turn skip past both
					// shown entries.
					if(makeDynamicText2.AllContentFitsInPage())
					{
						currentPage--;
					
						if(!PageHasLink(currentPage, startCutscene1, makeDynamicText2.positionFromTop))
						{
							startCutscene1.collider.enabled = false;
						}
					
						doublePageRight = true;
						singlePageLeft = true;
					}
					else
					{
						startCutscene1.collider.enabled = false;
						
						// The previous entry overflows, so page2 slot 1 shows the rest of its text
						// in place of the full entry, without a link.
						matToStaticShown[1] = makeDynamicText1.MakePage(makeDynamicText2.RemainingText(), _currentPage-1, makeDynamicText2.RemainingTexture(), textHeight2, string.Empty);
						
						singlePageLeft = true;
					}
				}
			}
			else
			{
				repairChapiterChangePictures = false;
				// After a right turn, the spread is shifted back before the rebuild: page4 slot 0
				// takes page3 slot 0, and page3 slot 1 takes page2 slot 1.
				matToRotate[0] = matToShowOnRotate[0];
				matToShowOnRotate[1] = matToStaticShown[1];
				page4.renderer.materials = matToRotate;
				page3.renderer.materials = matToShowOnRotate;
				
				matToStaticShown[1] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight2, PutLink(_currentPage));
				
				if(!makeDynamicText1.AllContentFitsInPage())
				{
					startCutscene2.collider.enabled = false;
					startCutscene1.collider.enabled = false;
					
					matToShowOnRotate[0] = makeDynamicText2.MakePage(makeDynamicText1.RemainingText(), _currentPage+1, makeDynamicText1.RemainingTexture(), textHeight1, string.Empty);
				
					singlePageLeft = true;
				}
				else
				{
					matToShowOnRotate[0] = makeDynamicText1.MakePage(SelectTextToDisplay(currentChapiter, _currentPage), _currentPage, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage)), textHeight1, PutLink(_currentPage));
					matToStaticShown[1] = makeDynamicText2.MakePage(SelectTextToDisplay(currentChapiter, _currentPage-1), _currentPage-1, (Texture2D)Resources.Load(SelectImageToDisplay(currentChapiter, _currentPage-1)), textHeight2, PutLink(_currentPage-1));
		
					if(!PageHasLink(_currentPage, startCutscene2, makeDynamicText1.positionFromTop))
					{	
						startCutscene2.collider.enabled = false;
					}
					
					if(makeDynamicText2.AllContentFitsInPage())
					{
						currentPage--;
					
						if(!PageHasLink(currentPage, startCutscene1, makeDynamicText2.positionFromTop))
						{
							startCutscene1.collider.enabled = false;
						}
					
						doublePageRight = true;
						singlePageLeft = true;
					}
					else
					{	
						matToStaticShown[1] = makeDynamicText1.MakePage(makeDynamicText2.RemainingText(), _currentPage-1, makeDynamicText2.RemainingTexture(), textHeight2, string.Empty);
					
						singlePageLeft = true;
						
						startCutscene1.collider.enabled = false;
					}
				}
			}
		}
		
		// Slot 0 textures on page4 and page3 are flipped vertically and offset before all three
		// arrays are applied.
		matToRotate[0].mainTextureScale = new Vector2(1,-1);
		matToShowOnRotate[0].mainTextureScale = new Vector2(1,-1);
		
		matToRotate[0].mainTextureOffset = new Vector2(-0.01f,0.25f);
		matToShowOnRotate[0].mainTextureOffset = new Vector2(-0.01f,0.25f);
		
		page4.renderer.materials = matToRotate;
		page3.renderer.materials = matToShowOnRotate;
		page2.renderer.materials = matToStaticShown;
	}
	
	//true if it actually waqs a page with launch and we do in the shader make it
	//false if the page does not contain any links
	private bool PageHasLink(int pageNumber, GameObject linkTrigger, float poz)
	{
		// Every branch maps poz from 0–1 onto -0.31 to 0.75. For example, poz 0.5 gives -0.31 +
		// 0.5 × 1.06 = 0.22 on the trigger's local z.
		float xBegin;
		float xEnd;
		
		if(linkTrigger.name == "StartCutScene2")
		{
			xBegin = -0.31f;
			xEnd = 0.75f;
		}
		else
		{	
			if(toTheRight)
			{
				xBegin = -0.31f;
				xEnd = 0.75f;
			}
			else	
			{
				xBegin = -0.31f;
				xEnd = 0.75f;
			}
		}
		
		// Clears the direction flags on every call, whether or not a link is found.
		toTheLeft = false;
		toTheRight = false;
		
		string currentCutScene = cutScenesArrayList[currentChapiter][pageNumber];
		
		if(currentCutScene != string.Empty)
		{
			float range = xEnd - xBegin;
			float linkPoz = xBegin + (poz*range);
			
			linkTrigger.transform.localPosition = new Vector3(linkTrigger.transform.localPosition.x, linkTrigger.transform.localPosition.y, linkPoz);
			
			// The trigger stores the scene name that Update loads when it is clicked.
			linkTrigger.GetComponent<StoreLink>().storedLink = currentCutScene;
			
			return true;
		}
		else
		{
			// Moves the trigger to z -2 and leaves its old stored link in place; callers also
			// disable its collider.
			linkTrigger.transform.localPosition = new Vector3(linkTrigger.transform.localPosition.x, linkTrigger.transform.localPosition.y, -2);
			
			return false;
		}
	}
	
	/// <summary>
	/// Opens at the last chapter with content, at entry Count-3. With 6 entries it renders entries
	/// 3 and 4. If no chapter has more than two entries, the previous chapter and page are kept.
	/// </summary>
	public void OpenJournal(int atChapiter, int atPage)
	{	
		// CloseJournal and ResetJournal disable this blocker again.
		OpenWorldGameManager.EnableAllAssetsBlocker();
		
		journal.animation.Play("open");
		turningPage.animation.Play("onOpen");
		
		for(int i = 3; i >= 0; i--)
		{
			if(textArrayList[i].Count > 2)
			{
				currentChapiter = i;
				
				currentPage = textArrayList[i].Count-3;
				
				break;
			}
		}
		
		ShowCurrentPage(currentPage, true);
		
		// Set after the render, so the opening render sees the previous value, which is false
		// after a close or reset.
		middlePageIsOnLeft = true;
		isOpen = true;
	}
	
	public void CloseJournal()
	{	
		// Undoes the advance made when the last spread showed two whole entries.
		if(firstOpen)
		{
			currentPage--;
		}
		
		startCutscene1.collider.enabled = false;
		startCutscene2.collider.enabled = false;
		
		// After a left turn, the slots are rotated so the pages match the closing pose. Page3 slot
		// 1 takes page2 slot 1 (flipped), page4 slot 0 takes page3 slot 0, page2 slot 1 takes the
		// old page3 slot 1, and page3 slot 0 takes the old page4 slot 0.
		if(!middlePageIsOnLeft)
		{
			Material [] matToRotate = page4.renderer.materials;
			Material [] matToShowOnRotate = page3.renderer.materials;
			Material [] matToStaticShown = page2.renderer.materials;
			
			Material tempMat1 = matToShowOnRotate[1];
			Material tempMat2 = matToRotate[0];
			
			matToShowOnRotate[1] = matToStaticShown[1];
			matToShowOnRotate[1].mainTextureScale = new Vector2(1, -1);
			
			matToRotate[0] = matToShowOnRotate[0];
			matToStaticShown[1] = tempMat1;
			matToShowOnRotate[0] = tempMat2;
			
			page4.renderer.materials = matToRotate;
			page3.renderer.materials = matToShowOnRotate;
			page2.renderer.materials = matToStaticShown;
		}
		
		// Plays "close" backwards from its end (speed -1, time set to the clip length). The same
		// is done for "onClose" below.
		journal.animation["close"].speed = -1;
		journal.animation["close"].time = journal.animation["close"].length;
		journal.animation.Play("close");
		
		turningPage.animation["onClose"].speed = -1;
		turningPage.animation["onClose"].time = turningPage.animation["onClose"].length;
		turningPage.animation.Play("onClose");
		
		isOpen = false;
		middlePageIsOnLeft = false;
		
		OpenWorldGameManager.DisableAllAssetsBlocker();
	}
	
	public void TurnPageRight()
	{ 
		// Flags from the previous render choose the step: 2 after a left spread that showed both
		// entries, otherwise 1.
		if(doublePageRight)
		{
			currentPage += 2;
		}
		else
		{	
			currentPage++;
		}
				
		ShowCurrentPage(currentPage, true);
		
		turningPage.animation.Play("right");
		
		middlePageIsOnLeft = true;
	}
	
	public void TurnPageLeft()
	{
		if(singlePageLeft)
		{
			// Steps back by 1 when the previous render set singlePageLeft, otherwise by 2.
			currentPage--;
		}
		else
		{
			currentPage-=2; 
		}
		
		// For example, 2 minus 2 gives 0, which is raised to 1, so a left turn never renders entry
		// 0.
		if(currentPage < 1) 
			currentPage = 1;
	
		ShowCurrentPage(currentPage, false);
		
		turningPage.animation.Play("left");
		
		middlePageIsOnLeft = false;
	}
	
	/// <summary>
	/// Does the same bookkeeping as CloseJournal but skips the material swap and freezes both close
	/// clips at time 0, so the journal snaps shut instead of animating.
	/// </summary>
	public void ResetJournal()
	{
		if(firstOpen)
		{
			currentPage--;
		}
		
		startCutscene1.collider.enabled = false;
		startCutscene2.collider.enabled = false;
		
		journal.animation["close"].time = 0;
		journal.animation["close"].speed = 0;
		journal.animation.Play("close");
		
		turningPage.animation["onClose"].speed = 0;
		turningPage.animation["onClose"].time = 0;
		turningPage.animation.Play("onClose");
		
		isOpen = false;
		middlePageIsOnLeft = false;
		
		OpenWorldGameManager.DisableAllAssetsBlocker();
	}
}
