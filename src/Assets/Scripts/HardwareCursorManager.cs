using UnityEngine;
using HardwareCursor;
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
