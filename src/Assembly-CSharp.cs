using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using HardwareCursor;
public class FadeInOutPopup : MonoBehaviour
{
	private bool fadeIn;
	private float alpha;
	public bool fadeOut;
	public FadeInOutPopup()
	{
	}

	private void Start()
	{
		this.fadeIn = true;
		this.alpha = ((float)0);
		this.ApplyAlpha(this.alpha);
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
		if (this.fadeOut)
		{
			if (this.alpha > ((float)0))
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
public class GUISizer
{
	private static float WIDTH;
	private static float HEIGHT;
	private static List<Matrix4x4> stack;
	static GUISizer()
	{
		GUISizer.WIDTH = 1024f;
		GUISizer.HEIGHT = 768f;
		GUISizer.stack = new List<Matrix4x4>();
	}

	public static void BeginGUI()
	{
		GUISizer.stack.Add(GUI.matrix);
		Matrix4x4 matrix = default(Matrix4x4);
		float x = (float)Screen.width;
		float heights = (float)Screen.height;
		float affix = x / heights;
		float blend = 1f;
		Vector3 location = Vector3.zero;
		if (affix < GUISizer.WIDTH / GUISizer.HEIGHT)
		{
			blend = (float)Screen.width / GUISizer.WIDTH;
			location.y = location.y + ((float)Screen.height - GUISizer.HEIGHT * blend) * 0.5f;
		}
		else
		{
			blend = (float)Screen.height / GUISizer.HEIGHT;
			location.x = location.x + ((float)Screen.width - GUISizer.WIDTH * blend) * 0.5f;
		}
		matrix.SetTRS(location, Quaternion.identity, Vector3.one * blend);
		GUI.matrix = GUI.matrix * matrix;
	}

	public static void EndGUI()
	{
		GUI.matrix = GUISizer.stack[GUISizer.stack.Count - 1];
		GUISizer.stack.RemoveAt(GUISizer.stack.Count - 1);
	}
}
public class GetOpenCloseObjectsName : MonoBehaviour
{
	public GetOpenCloseObjectsName()
	{
	}

	public string GetName(string currentLevel, string objectName)
	{
		if ((currentLevel != "C00L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
		{
			if ((currentLevel != "C00L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
			{
				if ((currentLevel != "C00L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
				{
					if ((currentLevel != "C00L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
					{
						if ((currentLevel != "C01L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
						{
							if ((currentLevel != "C01L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
							{
								if ((currentLevel != "C01L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
								{
									if ((currentLevel != "C01L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
									{
										if ((currentLevel != "C02L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
										{
											if ((currentLevel != "C02L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
											{
												if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
												{
													if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
													{
														if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Opened_01")))
														{
															if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Closed_01")))
															{
																if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Opened_02")))
																{
																	if ((currentLevel != "C02L02" ? true : !(objectName == "clickMe_Object_Closed_02")))
																	{
																		if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Opened_00")))
																		{
																			if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Closed_00")))
																			{
																				if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Opened_01")))
																				{
																					if ((currentLevel != "C00L00A" ? true : !(objectName == "clickMe_Object_Closed_01")))
																					{
																						if ((currentLevel != "CP00L00" ? true : !(objectName == "clickMe_Object_Opened_00")))
																						{
																							if ((currentLevel != "CP00L00" ? true : !(objectName == "clickMe_Object_Closed_00")))
																							{
																								if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Opened_00")))
																								{
																									if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Closed_00")))
																									{
																										if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Opened_01")))
																										{
																											if ((currentLevel != "CP00L02" ? true : !(objectName == "clickMe_Object_Closed_01")))
																											{
																												return string.Empty;
																											}
																											else
																											{
																												return "P00L02_fx_secretdoor_close";
																											}
																										}
																										else
																										{
																											return "P00L02_fx_secretdoor_open";
																										}
																									}
																									else
																									{
																										return "P00L02_fx_closetdoor_close";
																									}
																								}
																								else
																								{
																									return "P00L02_fx_closetdoor_open";
																								}
																							}
																							else
																							{
																								return "P00L00_fx_door_open";
																							}
																						}
																						else
																						{
																							return "P00L00_fx_door_close";
																						}
																					}
																					else
																					{
																						return "C00L00A_fx_drawer_open_02";
																					}
																				}
																				else
																				{
																					return "C00L00A_fx_drawer_close_02";
																				}
																			}
																			else
																			{
																				Debug.Log("close");
																				return "C00L00A_fx_drawer_open_01";
																			}
																		}
																		else
																		{
																			Debug.Log("open");
																			return "C00L00A_fx_drawer_close_01";
																		}
																	}
																	else
																	{
																		return "C02L02_fx_tomb_open";
																	}
																}
																else
																{
																	return "C02L02_fx_tomb_close";
																}
															}
															else
															{
																return "C02L02_fx_tomb_open";
															}
														}
														else
														{
															return "C02L02_fx_tomb_close";
														}
													}
													else
													{
														return "C02L02_fx_helmet_open";
													}
												}
												else
												{
													return "C02L02_fx_helmet_close";
												}
											}
											else
											{
												return "C02L00_fx_trunk_open";
											}
										}
										else
										{
											return "C02L00_fx_trunk_close";
										}
									}
									else
									{
										return "C01L02_fx_toolbox_open";
									}
								}
								else
								{
									return "C01L02_fx_toolbox_close";
								}
							}
							else
							{
								return "C01L00_fx_stove_open";
							}
						}
						else
						{
							return "C01L00_fx_stove_close";
						}
					}
					else
					{
						return "C00L02_fx_car_door_open";
					}
				}
				else
				{
					return "C00L02_fx_car_door_close";
				}
			}
			else
			{
				return "C00L00_fx_violin_open";
			}
		}
		else
		{
			return "C00L00_fx_violin_close";
		}
	}
}
public class GlobalImageModifiers : MonoBehaviour
{
	private OpenWorldGameManager openWorldGameManagerReference;
	private LightAdjustmentScript lightAdjustmentReference;
	private GameObject guiLightReference;
	public GlobalImageModifiers()
	{
	}

	private void Start()
	{
		this.openWorldGameManagerReference = GameObject.Find("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager>();
		this.lightAdjustmentReference = GameObject.Find("Directional light").GetComponent<LightAdjustmentScript>();
		this.guiLightReference = GameObject.Find("GUILight");
	}

	private void Update()
	{
		GameObject.Find("Directional light").light.intensity = OpenWorldGameManager.managerGamaCorrection * this.lightAdjustmentReference.lightAdjustment;
		this.guiLightReference.light.intensity = OpenWorldGameManager.managerGamaCorrection;
		if (this.openWorldGameManagerReference.loadedLevelName != null)
		{
			if ((this.openWorldGameManagerReference.loadedLevelName.Contains("MiniGame") ? true : this.openWorldGameManagerReference.loadedLevelName.StartsWith("C") && !this.openWorldGameManagerReference.loadedLevelName.Contains("cutscene")))
			{
				try
				{
					GameObject.Find("Main Camera").GetComponent<ContrastEnhance>().intensity = OpenWorldGameManager.managerContrastCorrection;
				}
				catch
				{
				}
			}
		}
		if (this.openWorldGameManagerReference.loadedLevelName != null)
		{
			if ((this.openWorldGameManagerReference.loadedLevelName.Contains("cutscene") ? true : this.openWorldGameManagerReference.loadedLevelName.Contains("MainMenu")))
			{
				try
				{
					GameObject.Find("MainMenuCameraUtil").GetComponent<ContrastEnhance>().intensity = OpenWorldGameManager.managerContrastCorrection;
				}
				catch
				{
				}
			}
		}
	}
}
public class HardwareCursorManager : MonoBehaviour
{
	private static HardwareCursor.Cursor cursor1;
	private static HardwareCursor.Cursor cursor2;
	private static HardwareCursor.Cursor cursor3;
	private static HardwareCursor.Cursor cursor4;
	private static HardwareCursor.Cursor cursor5;
	private static HardwareCursor.Cursor cursor6;
	private static HardwareCursor.Cursor cursor7;
	private static HardwareCursor.Cursor cursor8;
	private static HardwareCursor.Cursor cursor9;
	private static HardwareCursor.Cursor cursor1_Small;
	private static HardwareCursor.Cursor cursor2_Small;
	private static HardwareCursor.Cursor cursor3_Small;
	private static HardwareCursor.Cursor cursor4_Small;
	private static HardwareCursor.Cursor cursor5_Small;
	private static HardwareCursor.Cursor cursor6_Small;
	private static HardwareCursor.Cursor cursor7_Small;
	private static HardwareCursor.Cursor cursor8_Small;
	private static HardwareCursor.Cursor cursor9_Small;
	private Texture2D firstCursorImage;
	private Texture2D secondTextureImage;
	private Texture2D thirdTextureImage;
	private Texture2D fourthTextureImage;
	private Texture2D penalty25TextureImage;
	private Texture2D penalty50TextureImage;
	private Texture2D penalty75TextureImage;
	private Texture2D penalty100TextureImage;
	private Texture2D penaltyGreyTextureImage;
	private Texture2D firstCursorImage_Small;
	private Texture2D secondTextureImage_Small;
	private Texture2D thirdTextureImage_Small;
	private Texture2D fourthTextureImage_Small;
	private Texture2D penalty25TextureImage_Small;
	private Texture2D penalty50TextureImage_Small;
	private Texture2D penalty75TextureImage_Small;
	private Texture2D penalty100TextureImage_Small;
	private Texture2D penaltyGreyTextureImage_Small;
	private static bool testVarManagerCursor;
	private bool osDetected;
	public static bool thisInitialised;
	private bool XPfound;
	public HardwareCursorManager()
	{
	}

	private void Start()
	{
		HardwareCursorManager.testVarManagerCursor = false;
		HardwareCursorManager.thisInitialised = false;
		this.osDetected = false;
		this.XPfound = false;
	}

	private void Update()
	{
		if ((this.osDetected ? false : this.OSDetected()))
		{
			this.osDetected = true;
		}
		if ((HardwareCursorManager.thisInitialised ? false : this.osDetected))
		{
			HardwareCursorManager.cursor1 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor2 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor3 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor4 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor5 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor6 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor7 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor8 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor9 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor1_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor2_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor3_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor4_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor5_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor6_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor7_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor8_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor9_Small = HardwareCursor.Cursor.Create(Application.dataPath);
			if (!this.XPfound)
			{
				this.firstCursorImage_Small = Resources.Load("Icons/cursor") as Texture2D;
				this.secondTextureImage_Small = Resources.Load("Icons/lupa") as Texture2D;
				this.thirdTextureImage_Small = Resources.Load("Icons/4way") as Texture2D;
				this.fourthTextureImage_Small = Resources.Load("Icons/camera") as Texture2D;
				this.penalty25TextureImage_Small = Resources.Load("Icons/cursor_big_25") as Texture2D;
				this.penalty50TextureImage_Small = Resources.Load("Icons/cursor_big_50") as Texture2D;
				this.penalty75TextureImage_Small = Resources.Load("Icons/cursor_big_75") as Texture2D;
				this.penalty100TextureImage_Small = Resources.Load("Icons/cursor_big_100") as Texture2D;
				this.penaltyGreyTextureImage_Small = Resources.Load("Icons/cursor_big_grey") as Texture2D;
				this.firstCursorImage = Resources.Load("Icons/cursor_resised") as Texture2D;
				this.secondTextureImage = Resources.Load("Icons/lupa_resised") as Texture2D;
				this.thirdTextureImage = Resources.Load("Icons/4way_resised") as Texture2D;
				this.fourthTextureImage = Resources.Load("Icons/camera_resised") as Texture2D;
				this.penalty25TextureImage = Resources.Load("Icons/cursor_small_25") as Texture2D;
				this.penalty50TextureImage = Resources.Load("Icons/cursor_small_50") as Texture2D;
				this.penalty75TextureImage = Resources.Load("Icons/cursor_small_75") as Texture2D;
				this.penalty100TextureImage = Resources.Load("Icons/cursor_small_100") as Texture2D;
				this.penaltyGreyTextureImage = Resources.Load("Icons/cursor_small_grey") as Texture2D;
				byte[] firstCurByte = this.firstCursorImage.EncodeToPNG();
				byte[] secondCurByte = this.secondTextureImage.EncodeToPNG();
				byte[] thirdCurByte = this.thirdTextureImage.EncodeToPNG();
				byte[] fourthCurByte = this.fourthTextureImage.EncodeToPNG();
				byte[] penalty25CurByte = this.penalty25TextureImage.EncodeToPNG();
				byte[] penalty50CurByte = this.penalty50TextureImage.EncodeToPNG();
				byte[] penalty75CurByte = this.penalty75TextureImage.EncodeToPNG();
				byte[] penalty100CurByte = this.penalty100TextureImage.EncodeToPNG();
				byte[] penaltyGreyCurByte = this.penaltyGreyTextureImage.EncodeToPNG();
				byte[] firstCurByte_Small = this.firstCursorImage_Small.EncodeToPNG();
				byte[] secondCurByte_Small = this.secondTextureImage_Small.EncodeToPNG();
				byte[] thirdCurByte_Small = this.thirdTextureImage_Small.EncodeToPNG();
				byte[] fourthCurByte_Small = this.fourthTextureImage_Small.EncodeToPNG();
				byte[] penalty25CurByte_Small = this.penalty25TextureImage_Small.EncodeToPNG();
				byte[] penalty50CurByte_Small = this.penalty50TextureImage_Small.EncodeToPNG();
				byte[] penalty75CurByte_Small = this.penalty75TextureImage_Small.EncodeToPNG();
				byte[] penalty100CurByte_Small = this.penalty100TextureImage_Small.EncodeToPNG();
				byte[] penaltyGreyCurByte_Small = this.penaltyGreyTextureImage_Small.EncodeToPNG();
				HardwareCursorManager.cursor1.InitFromMemory(firstCurByte, (float)0, (float)0);
				HardwareCursorManager.cursor2.InitFromMemory(secondCurByte, (float)0, (float)0);
				HardwareCursorManager.cursor3.InitFromMemory(thirdCurByte, (float)0, (float)0);
				HardwareCursorManager.cursor4.InitFromMemory(fourthCurByte, (float)0, (float)0);
				HardwareCursorManager.cursor5.InitFromMemory(penalty25CurByte, (float)0, (float)0);
				HardwareCursorManager.cursor6.InitFromMemory(penalty50CurByte, (float)0, (float)0);
				HardwareCursorManager.cursor7.InitFromMemory(penalty75CurByte, (float)0, (float)0);
				HardwareCursorManager.cursor8.InitFromMemory(penalty100CurByte, (float)0, (float)0);
				HardwareCursorManager.cursor9.InitFromMemory(penaltyGreyCurByte, (float)0, (float)0);
				HardwareCursorManager.cursor1_Small.InitFromMemory(firstCurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor2_Small.InitFromMemory(secondCurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor3_Small.InitFromMemory(thirdCurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor4_Small.InitFromMemory(fourthCurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor5_Small.InitFromMemory(penalty25CurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor6_Small.InitFromMemory(penalty50CurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor7_Small.InitFromMemory(penalty75CurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor8_Small.InitFromMemory(penalty100CurByte_Small, (float)0, (float)0);
				HardwareCursorManager.cursor9_Small.InitFromMemory(penaltyGreyCurByte_Small, (float)0, (float)0);
			}
			else
			{
				HardwareCursorManager.cursor1_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor2_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/lupa.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor3_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/4way.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor4_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/camera.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor5_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_25.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor6_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_50.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor7_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_75.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor8_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_100.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor9_Small.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_grey.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor1.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_resised.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor2.InitFromFile(string.Concat(Application.dataPath, "/Cursor/lupa_resised.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor3.InitFromFile(string.Concat(Application.dataPath, "/Cursor/4way_resised.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor4.InitFromFile(string.Concat(Application.dataPath, "/Cursor/camera_resised.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor5.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_25.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor6.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_50.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor7.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_75.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor8.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_100.cur"), (float)0, (float)0);
				HardwareCursorManager.cursor9.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_grey.cur"), (float)0, (float)0);
			}
			HardwareCursorManager.thisInitialised = true;
		}
	}

	private bool OSDetected()
	{
		if (!Application.persistentDataPath.Contains("LocalLow"))
		{
			this.XPfound = true;
		}
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			this.XPfound = false;
		}
		return true;
	}

	private void OnGUI()
	{

	}

	public static void SetCursorArrow()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor1.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor1_Small.SetActive();
			}
		}
	}

	public static void SetCursorScrollMap()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor3.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor3_Small.SetActive();
			}
		}
	}

	public static void SetCursorInteract()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor2.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor2_Small.SetActive();
			}
		}
	}

	public static void SetCursorCutScene()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor4.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor4_Small.SetActive();
			}
		}
	}

	public static void SetCursorArrow25()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor5.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor5_Small.SetActive();
			}
		}
	}

	public static void SetCursorArrow50()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor6.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor6_Small.SetActive();
			}
		}
	}

	public static void SetCursorArrow75()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor7.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor7_Small.SetActive();
			}
		}
	}

	public static void SetCursorArrow100()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor8.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor8_Small.SetActive();
			}
		}
	}

	public static void SetCursorArrowGrey()
	{
		if (HardwareCursorManager.thisInitialised)
		{
			if (OpenWorldGameManager.managerCursor)
			{
				HardwareCursorManager.cursor9.SetActive();
			}
			else
			{
				HardwareCursorManager.cursor9_Small.SetActive();
			}
		}
	}
}
public class HelpWindowController : MonoBehaviour
{
	private float alpha;
	private bool fadeIn;
	public HelpWindowController()
	{
	}

	private void Start()
	{
	}

	public void InitiatePanel(string title, string content, string textureName)
	{
		this.alpha = ((float)0);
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
		foreach (Transform item in transform)
		{
			Color itemColor = item.renderer.material.color;
			itemColor.a = alpha;
			item.renderer.material.color = itemColor;
		}
	}
}
public class ArrowOffStageHintObj : MonoBehaviour
{
	private GameObject arrow;
	public GameObject targetObject;
	public GUISkin tempSomethingSkin;
	private GameObject arrowInstance;
	private bool autoDestroy;
	private float autoDestroyTime;
	private float currentTime;
	private float bottomMargin;
	private float topMargin;
	private float arrowLength;
	private float targetAngle;
	private Vector3 cam;
	private bool checkCameraMovement;
	private bool showHiddenMessages;
	public ArrowOffStageHintObj()
	{
	}

	public void PointAt(Vector3 _target)
	{
		if (!arrowInstance)
		{
			this.checkCameraMovement = true;
			this.cam = GameObject.Find("Main Camera").transform.position;
			this.bottomMargin = 200f;
			this.arrowLength = 70f;
			Vector3 arrowScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2), (float)(Screen.height / 2) + this.bottomMargin / 2f, 16f));
			this.autoDestroy = true;
			this.currentTime = 0f;
			this.autoDestroyTime = 3f;
			Vector3 pointingTo = _target - arrowScreenPoint;
			float rotation = Mathf.Atan2(pointingTo.y, pointingTo.x);
			this.targetAngle = Mathf.Atan2(pointingTo.x, pointingTo.y);
			for (Vector3 arrowEnd = Camera.main.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2) + this.arrowLength * Mathf.Sin(this.targetAngle), (float)(Screen.height / 2) + this.bottomMargin / 2f + this.arrowLength * Mathf.Cos(this.targetAngle), 16f)); this.PointIsOnStage(arrowEnd); )
			{
				float sinAngle = Mathf.Sin(this.targetAngle) * 0.05f;
				float cosAngle = Mathf.Cos(this.targetAngle) * 0.05f;
				Vector3 vector = arrowScreenPoint;
				vector.x = vector.x + sinAngle;
				vector.y = vector.y + cosAngle;
				arrowScreenPoint = vector;
				vector = arrowEnd;
				vector.x = vector.x + sinAngle;
				vector.y = vector.y + cosAngle;
				arrowEnd = vector;
			}
			this.arrowInstance = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("torlenor/ArrowForObjectHint"), arrowScreenPoint, Quaternion.Euler(0f, 0f, rotation * 57.29578f));
			this.arrowInstance.name = "ArrowForObjectHint";
		}
	}

	private void Update()
	{
		if ((this.checkCameraMovement ? this.cam != GameObject.Find("Main Camera").transform.position : false))
		{
			this.checkCameraMovement = false;
			UnityEngine.Object.Destroy(this.arrowInstance);
		}
		if (this.autoDestroy)
		{
			this.currentTime += Time.deltaTime;
			if (this.currentTime > this.autoDestroyTime)
			{
				this.DestroyArrow();
			}
		}
	}

	public void DestroyArrow()
	{
		if (this.arrowInstance != null)
		{
			UnityEngine.Object.Destroy(this.arrowInstance);
			this.autoDestroy = false;
		}
	}

	private bool PointIsOnStage(Vector3 _position)
	{
		Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(_position);
		if ((positionOnScreen.x < 0f ? true : positionOnScreen.y < (float)(Screen.height / 5) ? true : positionOnScreen.x > (float)Screen.width ? true : positionOnScreen.y > (float)Screen.height))
		{
			return false;
		}
		return true;
	}

	private void OnGUI()
	{
	}
}
public class DestroyHintPerticleSystem : MonoBehaviour
{
	public DestroyHintPerticleSystem()
	{
	}

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	private void Update()
	{

	}
}
public class GuiObjectsCounterAnimation : MonoBehaviour
{
	public GameObject animationPrefabRight;
	public GameObject animationPrefabLeft;
	private float leftEmptyPosition;
	private float leftFullPosition;
	private float totalObjects;
	private bool allObjectsPicked;
	public GuiObjectsCounterAnimation()
	{
	}

	public void updateGuiCounter(int _nrObjects, int _totalObjects)
	{
		this.leftFullPosition = 1.25f;
		this.leftEmptyPosition = 0.09f;
		if (_nrObjects < _totalObjects)
		{
			this.totalObjects = (float)_totalObjects;
			float myStepSize = (float)_nrObjects * this.CalculateStepSize(this.leftEmptyPosition, this.leftFullPosition);
			this.animationPrefabLeft.transform.localScale = new Vector3(this.leftEmptyPosition + myStepSize, this.animationPrefabLeft.transform.localScale.y, this.animationPrefabLeft.transform.localScale.z);
			this.animationPrefabRight.transform.localScale = new Vector3(this.leftEmptyPosition + myStepSize, this.animationPrefabLeft.transform.localScale.y, this.animationPrefabLeft.transform.localScale.z);
			this.allObjectsPicked = false;
		}
		else
		{
			this.allObjectsPicked = true;
			this.PlayProgressFullAnimation();
		}
	}

	private float CalculateStepSize(float min, float max)
	{
		return (max - min) / this.totalObjects;
	}

	public bool AllObjetsPicked()
	{
		return this.allObjectsPicked;
	}

	public void PlayProgressFullAnimation()
	{

	}
}
