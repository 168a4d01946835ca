/*
 * Builds nine pairs of hardware cursors, a small and a big image each, and lets static methods
 * make one of them active. Start clears the flags, and the first Update runs OSDetected, which
 * picks where the images come from. Update then creates all eighteen cursors and loads them either
 * from Resources textures re-encoded as PNG or from .cur files under the data folder, then sets
 * thisInitialised. Every SetCursor method ignores calls before that point. Each picks the small
 * variant when OpenWorldGameManager.managerCursor is true and the big one otherwise.
 */
using UnityEngine;
using HardwareCursor;
public class HardwareCursorManager : MonoBehaviour
{
	/// <summary>
	/// Small variants: slot 1 cursor, 2 lupa, 3 4way, 4 camera, 5 to 8 the 25, 50, 75 and 100
	/// images, 9 grey, loaded from the _resised and small images.
	/// </summary>
	private static HardwareCursor.Cursor cursor1;
	private static HardwareCursor.Cursor cursor2;
	private static HardwareCursor.Cursor cursor3;
	private static HardwareCursor.Cursor cursor4;
	private static HardwareCursor.Cursor cursor5;
	private static HardwareCursor.Cursor cursor6;
	private static HardwareCursor.Cursor cursor7;
	private static HardwareCursor.Cursor cursor8;
	private static HardwareCursor.Cursor cursor9;
	/// <summary>
	/// Big variants in the same slot order, loaded from the plain names and the big images.
	/// </summary>
	private static HardwareCursor.Cursor cursor1_Big;
	private static HardwareCursor.Cursor cursor2_Big;
	private static HardwareCursor.Cursor cursor3_Big;
	private static HardwareCursor.Cursor cursor4_Big;
	private static HardwareCursor.Cursor cursor5_Big;
	private static HardwareCursor.Cursor cursor6_Big;
	private static HardwareCursor.Cursor cursor7_Big;
	private static HardwareCursor.Cursor cursor8_Big;
	private static HardwareCursor.Cursor cursor9_Big;
	/// <summary>
	/// Filled only on the Resources path, where each texture is encoded to PNG bytes once in
	/// Update.
	/// </summary>
	private Texture2D firstCursorImage;
	private Texture2D secondTextureImage;
	private Texture2D thirdTextureImage;
	private Texture2D fourthTextureImage;
	private Texture2D penalty25TextureImage;
	private Texture2D penalty50TextureImage;
	private Texture2D penalty75TextureImage;
	private Texture2D penalty100TextureImage;
	private Texture2D penaltyGreyTextureImage;
	private Texture2D firstCursorImage_Big;
	private Texture2D secondTextureImage_Big;
	private Texture2D thirdTextureImage_Big;
	private Texture2D fourthTextureImage_Big;
	private Texture2D penalty25TextureImage_Big;
	private Texture2D penalty50TextureImage_Big;
	private Texture2D penalty75TextureImage_Big;
	private Texture2D penalty100TextureImage_Big;
	private Texture2D penaltyGreyTextureImage_Big;
	private static bool testVarManagerCursor;
	private bool osDetected;
	/// <summary>
	/// Static and public, so it is shared by every instance and read by the SetCursor methods.
	/// Start of any new instance clears it, and that instance then rebuilds all eighteen cursors.
	/// </summary>
	public static bool thisInitialised;
	/// <summary>
	/// True selects loading from .cur files and false selects the Resources textures; set by
	/// OSDetected.
	/// </summary>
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
		// OSDetected always returns true, so detection happens on the first Update only.
		if ((this.osDetected ? false : this.OSDetected()))
		{
			this.osDetected = true;
		}
		// Runs once: thisInitialised, set at the end of this block, stops later frames.
		if ((HardwareCursorManager.thisInitialised ? false : this.osDetected))
		{
			// All eighteen cursors are created the same way; only the image each gets below
			// differs.
			HardwareCursorManager.cursor1 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor2 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor3 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor4 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor5 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor6 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor7 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor8 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor9 = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor1_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor2_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor3_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor4_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor5_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor6_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor7_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor8_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			HardwareCursorManager.cursor9_Big = HardwareCursor.Cursor.Create(Application.dataPath);
			if (!this.XPfound)
			{
				// A missing resource makes the as-cast null, and the EncodeToPNG call below then
				// throws. thisInitialised stays false, and the whole block runs again on the next
				// frame.
				this.firstCursorImage_Big = Resources.Load("Icons/cursor") as Texture2D;
				this.secondTextureImage_Big = Resources.Load("Icons/lupa") as Texture2D;
				this.thirdTextureImage_Big = Resources.Load("Icons/4way") as Texture2D;
				this.fourthTextureImage_Big = Resources.Load("Icons/camera") as Texture2D;
				this.penalty25TextureImage_Big = Resources.Load("Icons/cursor_big_25") as Texture2D;
				this.penalty50TextureImage_Big = Resources.Load("Icons/cursor_big_50") as Texture2D;
				this.penalty75TextureImage_Big = Resources.Load("Icons/cursor_big_75") as Texture2D;
				this.penalty100TextureImage_Big = Resources.Load("Icons/cursor_big_100") as Texture2D;
				this.penaltyGreyTextureImage_Big = Resources.Load("Icons/cursor_big_grey") as Texture2D;
				this.firstCursorImage = Resources.Load("Icons/cursor_resised") as Texture2D;
				this.secondTextureImage = Resources.Load("Icons/lupa_resised") as Texture2D;
				this.thirdTextureImage = Resources.Load("Icons/4way_resised") as Texture2D;
				this.fourthTextureImage = Resources.Load("Icons/camera_resised") as Texture2D;
				this.penalty25TextureImage = Resources.Load("Icons/cursor_small_25") as Texture2D;
				this.penalty50TextureImage = Resources.Load("Icons/cursor_small_50") as Texture2D;
				this.penalty75TextureImage = Resources.Load("Icons/cursor_small_75") as Texture2D;
				this.penalty100TextureImage = Resources.Load("Icons/cursor_small_100") as Texture2D;
				this.penaltyGreyTextureImage = Resources.Load("Icons/cursor_small_grey") as Texture2D;
				// EncodeToPNG needs textures marked readable in their import settings, or it
				// throws here.
				byte[] firstCurByte = this.firstCursorImage.EncodeToPNG();
				byte[] secondCurByte = this.secondTextureImage.EncodeToPNG();
				byte[] thirdCurByte = this.thirdTextureImage.EncodeToPNG();
				byte[] fourthCurByte = this.fourthTextureImage.EncodeToPNG();
				byte[] penalty25CurByte = this.penalty25TextureImage.EncodeToPNG();
				byte[] penalty50CurByte = this.penalty50TextureImage.EncodeToPNG();
				byte[] penalty75CurByte = this.penalty75TextureImage.EncodeToPNG();
				byte[] penalty100CurByte = this.penalty100TextureImage.EncodeToPNG();
				byte[] penaltyGreyCurByte = this.penaltyGreyTextureImage.EncodeToPNG();
				byte[] firstCurByte_Big = this.firstCursorImage_Big.EncodeToPNG();
				byte[] secondCurByte_Big = this.secondTextureImage_Big.EncodeToPNG();
				byte[] thirdCurByte_Big = this.thirdTextureImage_Big.EncodeToPNG();
				byte[] fourthCurByte_Big = this.fourthTextureImage_Big.EncodeToPNG();
				byte[] penalty25CurByte_Big = this.penalty25TextureImage_Big.EncodeToPNG();
				byte[] penalty50CurByte_Big = this.penalty50TextureImage_Big.EncodeToPNG();
				byte[] penalty75CurByte_Big = this.penalty75TextureImage_Big.EncodeToPNG();
				byte[] penalty100CurByte_Big = this.penalty100TextureImage_Big.EncodeToPNG();
				byte[] penaltyGreyCurByte_Big = this.penaltyGreyTextureImage_Big.EncodeToPNG();
				// Small slots 1 to 9 get the bytes in the same order as the fields: cursor, lupa,
				// 4way, camera, 25, 50, 75, 100, grey.
				HardwareCursorManager.cursor1.InitFromMemory(firstCurByte, 0f, 0f);
				HardwareCursorManager.cursor2.InitFromMemory(secondCurByte, 0f, 0f);
				HardwareCursorManager.cursor3.InitFromMemory(thirdCurByte, 0f, 0f);
				HardwareCursorManager.cursor4.InitFromMemory(fourthCurByte, 0f, 0f);
				HardwareCursorManager.cursor5.InitFromMemory(penalty25CurByte, 0f, 0f);
				HardwareCursorManager.cursor6.InitFromMemory(penalty50CurByte, 0f, 0f);
				HardwareCursorManager.cursor7.InitFromMemory(penalty75CurByte, 0f, 0f);
				HardwareCursorManager.cursor8.InitFromMemory(penalty100CurByte, 0f, 0f);
				HardwareCursorManager.cursor9.InitFromMemory(penaltyGreyCurByte, 0f, 0f);
				// Big slots follow the same order with the big bytes.
				HardwareCursorManager.cursor1_Big.InitFromMemory(firstCurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor2_Big.InitFromMemory(secondCurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor3_Big.InitFromMemory(thirdCurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor4_Big.InitFromMemory(fourthCurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor5_Big.InitFromMemory(penalty25CurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor6_Big.InitFromMemory(penalty50CurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor7_Big.InitFromMemory(penalty75CurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor8_Big.InitFromMemory(penalty100CurByte_Big, 0f, 0f);
				HardwareCursorManager.cursor9_Big.InitFromMemory(penaltyGreyCurByte_Big, 0f, 0f);
			}
			else
			{
				// Each file path is the data folder plus /Cursor/ and a name; for example,
				// cursor1_Big reads cursor.cur.
				HardwareCursorManager.cursor1_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor.cur"), 0f, 0f);
				HardwareCursorManager.cursor2_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/lupa.cur"), 0f, 0f);
				HardwareCursorManager.cursor3_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/4way.cur"), 0f, 0f);
				HardwareCursorManager.cursor4_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/camera.cur"), 0f, 0f);
				HardwareCursorManager.cursor5_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_25.cur"), 0f, 0f);
				HardwareCursorManager.cursor6_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_50.cur"), 0f, 0f);
				HardwareCursorManager.cursor7_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_75.cur"), 0f, 0f);
				HardwareCursorManager.cursor8_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_100.cur"), 0f, 0f);
				HardwareCursorManager.cursor9_Big.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_big_grey.cur"), 0f, 0f);
				// Small slots read the _resised files for the first four and the cursor_small_
				// files for the rest.
				HardwareCursorManager.cursor1.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_resised.cur"), 0f, 0f);
				HardwareCursorManager.cursor2.InitFromFile(string.Concat(Application.dataPath, "/Cursor/lupa_resised.cur"), 0f, 0f);
				HardwareCursorManager.cursor3.InitFromFile(string.Concat(Application.dataPath, "/Cursor/4way_resised.cur"), 0f, 0f);
				HardwareCursorManager.cursor4.InitFromFile(string.Concat(Application.dataPath, "/Cursor/camera_resised.cur"), 0f, 0f);
				HardwareCursorManager.cursor5.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_25.cur"), 0f, 0f);
				HardwareCursorManager.cursor6.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_50.cur"), 0f, 0f);
				HardwareCursorManager.cursor7.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_75.cur"), 0f, 0f);
				HardwareCursorManager.cursor8.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_100.cur"), 0f, 0f);
				HardwareCursorManager.cursor9.InitFromFile(string.Concat(Application.dataPath, "/Cursor/cursor_small_grey.cur"), 0f, 0f);
			}
			// Set only after every cursor has its image, which opens the SetCursor methods.
			HardwareCursorManager.thisInitialised = true;
		}
	}

	private bool OSDetected()
	{
		// A persistentDataPath without LocalLow selects the .cur file path.
		if (!Application.persistentDataPath.Contains("LocalLow"))
		{
			this.XPfound = true;
		}
		// The OSX player always uses the Resources path, whatever the path test said.
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			this.XPfound = false;
		}
		// Always true; the only output that varies is XPfound.
		return true;
	}

	private void OnGUI()
	{

	}

	/// <summary>
	/// Uses slot 1, the cursor image; before initialisation the call changes nothing.
	/// </summary>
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
				HardwareCursorManager.cursor1_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 3, the 4way image.
	/// </summary>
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
				HardwareCursorManager.cursor3_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 2, the lupa image.
	/// </summary>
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
				HardwareCursorManager.cursor2_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 4, the camera image.
	/// </summary>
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
				HardwareCursorManager.cursor4_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 5, the 25 image.
	/// </summary>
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
				HardwareCursorManager.cursor5_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 6, the 50 image.
	/// </summary>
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
				HardwareCursorManager.cursor6_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 7, the 75 image.
	/// </summary>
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
				HardwareCursorManager.cursor7_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 8, the 100 image.
	/// </summary>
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
				HardwareCursorManager.cursor8_Big.SetActive();
			}
		}
	}

	/// <summary>
	/// Uses slot 9, the grey image.
	/// </summary>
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
				HardwareCursorManager.cursor9_Big.SetActive();
			}
		}
	}
}
