/*
 * A fixed table of eight PuzzleLevel entries, built on the first lookup by getMiniGame or by a
 * call to loadMinigames. Every public getter finds the entry whose minigameName equals the given
 * level name and returns one of its fields; a name not in the table gives null from getMiniGame,
 * so the getter throws a NullReferenceException. The table holds the entries themselves, so
 * getSoundHandler hands every caller the same SoundHandler of a level.
 */
using UnityEngine;

// Settings of the puzzle minigames (PuzzleManager), keyed by level name. Picture puzzles: drag the pieces to their
// places and rotate them; text puzzles: drag the words to their slots; MiniGame_01 and MiniGame_15: rotate the parts
// in place.
public static class PuzzleMiniGameValues
{
		static System.Collections.Generic.List<PuzzleLevel> myMiniGames = new System.Collections.Generic.List<PuzzleLevel> ();

		public static void loadMinigames ()
		{
				// Emptied first so that a second call rebuilds the table instead of adding the
				// eight entries twice.
				myMiniGames.Clear ();
				// Rotation without drag, in 90 degree steps; its SoundHandler has empty pick and
				// drop names, which SoundHandler.playSound skips.
				myMiniGames.Add (new PuzzleLevel ("MiniGame_01", true, false, 90,
						new SoundHandler ("Minigame_BG_Music_01", "Minigame_Clock_spin", string.Empty, string.Empty),
						"Minigame_Clock_lock", "Minigame_Clock_complete", "playPuzzle"));
				// Picture puzzles take drag and rotation in 90 degree steps; each gets its own
				// SoundHandler from pictureSounds.
				myMiniGames.Add (new PuzzleLevel ("MiniGame_02", true, true, 90, pictureSounds (), "Minigame_Picture_lock", "SFX_Puzzle_minigame", "playPuzzle"));
				// Text puzzles take drag only, with 0 degrees; the empty rotate name from
				// textSounds plays nothing.
				myMiniGames.Add (new PuzzleLevel ("MiniGame_04", false, true, 0, textSounds (), "Minigame_Text_lock", "SFX_Puzzle_minigame", "playPuzzle"));
				myMiniGames.Add (new PuzzleLevel ("MiniGame_06", true, true, 90, pictureSounds (), "Minigame_Picture_lock", "SFX_Puzzle_minigame", "playPuzzle"));
				myMiniGames.Add (new PuzzleLevel ("MiniGame_09", false, true, 0, textSounds (), "Minigame_Text_lock", "SFX_Puzzle_minigame", "playPuzzle"));
				myMiniGames.Add (new PuzzleLevel ("MiniGame_11", false, true, 0, textSounds (), "Minigame_Text_lock", "SFX_Puzzle_minigame", "playPuzzle"));
				myMiniGames.Add (new PuzzleLevel ("MiniGame_13", true, true, 90, pictureSounds (), "Minigame_Picture_lock", "SFX_Puzzle_minigame", "playPuzzle"));
				// An empty correctSound: this level has no lock sound.
				myMiniGames.Add (new PuzzleLevel ("MiniGame_15", true, false, 90,
						new SoundHandler ("Minigame_BG_Music_01", "Minigame_Stone_spin", string.Empty, string.Empty),
						string.Empty, "Minigame_Stone_Complete", "playPuzzle"));
		}

		static SoundHandler pictureSounds ()
		{
				return new SoundHandler ("Minigame_BG_Music_01", "Minigame_Picture_rotate", "Minigame_Picture_pick", "Minigame_Picture_drop");
		}

		static SoundHandler textSounds ()
		{
				return new SoundHandler ("Minigame_BG_Music_01", string.Empty, "Minigame_Text_pick", "Minigame_Text_drop");
		}

		static PuzzleLevel getMiniGame (string loadedApplicationLevelName)
		{
				// Count is 0 only before the first load, as loadMinigames always adds eight
				// entries.
				if (myMiniGames.Count == 0) {
						loadMinigames ();
				}
				// Linear search for an exact, case-sensitive match; each name occurs once in the
				// table.
				for (int i=0; i<myMiniGames.Count; ++i) {
						if (myMiniGames [i].minigameName == loadedApplicationLevelName) {
								return myMiniGames [i];
						}
				}
				return null;
		}

		public static bool getRotationPermisions (string loadedApplicationLevelName)
		{
				// Like every getter here, it goes through getMiniGame and so triggers the lazy
				// load.
				return getMiniGame (loadedApplicationLevelName).allowRotation;
		}

		public static bool getDragPermisions (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).allowDrag;
		}

		public static int getDegrees (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).degrees;
		}

		public static string getAxe (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).axe;
		}

		public static bool getAllowActionWhenCorrect (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).allowActionWhenCorrect;
		}

		public static SoundHandler getSoundHandler (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).soundHandler;
		}

		public static int getRotationAnimation (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).rotationAnimation;
		}

		public static string getCorrectSound (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).correctSound;
		}

		public static string getCompleteSound (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).completeSound;
		}

		public static string getFinishedAnimationFunctionName (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).finishedAnimation;
		}

		public static Vector3 getFinishedAnimationPosition (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).finishedAnimationPosition;
		}

		public static Vector3 getFinishedAnimationRotation (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).finishedAnimationRotation;
		}

		public static Vector3 getFinishedAnimationScale (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).finishedAnimationScale;
		}

		public static string getFinishedAnimationTextureName (string loadedApplicationLevelName)
		{
				return getMiniGame (loadedApplicationLevelName).finishedAnimationTextureName;
		}

		/// <summary>
		/// Private to this class: callers see a level only through the getters, one field at a
		/// time.
		/// </summary>
		private class PuzzleLevel
		{
				public string minigameName;
				public bool allowRotation;
				public bool allowDrag;
				public int degrees;                       // one rotation step, on axe
				public string axe = "z";
				public bool allowActionWhenCorrect = false; // a piece in its place with the right rotation stays locked
				public int rotationAnimation = 5;         // steps of the rotation animation, 0.05 s each
				public SoundHandler soundHandler;
				public string correctSound;
				public string completeSound;
				public string finishedAnimation;          // a FinishedAnimation coroutine: the whole picture replaces the pieces
				public Vector3 finishedAnimationPosition = new Vector3 (0, 0, -0.5f);
				public Vector3 finishedAnimationRotation = Vector3.zero;
				public Vector3 finishedAnimationScale = Vector3.one;
				public string finishedAnimationTextureName;

				/// <summary>
				/// allowActionWhenCorrect, rotationAnimation, axe and the finished-animation
				/// position, rotation and scale are not parameters, so every level keeps their
				/// initial values.
				/// </summary>
				public PuzzleLevel (string new_minigameName, bool new_allowRotation, bool new_allowDrag, int new_degrees,
				                    SoundHandler new_soundHandler, string new_correctSound, string new_completeSound, string new_finishedAnimation)
				{
						minigameName = new_minigameName;
						allowRotation = new_allowRotation;
						allowDrag = new_allowDrag;
						degrees = new_degrees;
						soundHandler = new_soundHandler;
						correctSound = new_correctSound;
						completeSound = new_completeSound;
						finishedAnimation = new_finishedAnimation;
						// Derived from the name: "MiniGame_02" gives "MiniGame_02_finished".
						finishedAnimationTextureName = new_minigameName + "_finished";
				}
		}
}
