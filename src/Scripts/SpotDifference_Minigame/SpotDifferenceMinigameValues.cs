/*
 * Static table of per-minigame settings keyed by minigame name. loadMinigames clears and refills
 * it, so repeated calls leave no duplicates. Each getter returns the first entry whose name equals
 * the given level name, or string.Empty when none does. The one entry registered is
 * "FindTheDifference", with finished animation "doSomeSparkles" and empty sound names.
 */
using UnityEngine;

public static class SpotDifferenceMiniGameValues
{
		/// <summary>
		/// Shared by all callers for the whole run; filled only by loadMinigames.
		/// </summary>
		static System.Collections.Generic.List<MiniGame> myMiniGames = new System.Collections.Generic.List<MiniGame> ();

		public static void loadMinigames ()
		{
				myMiniGames.Clear ();
				MiniGame newMiniGame = new MiniGame ("FindTheDifference",
                                       		"doSomeSparkles",
                                       		string.Empty, string.Empty, string.Empty,string.Empty);
				myMiniGames.Add (newMiniGame);
	
		}

		/// <summary>
		/// Empty when the name is absent, as for any level name other than "FindTheDifference".
		/// </summary>
		public static string getBackGroundMusic (string loadedApplicationLevelName)
		{
				for (int i=0; i<myMiniGames.Count; ++i) {
						if (myMiniGames [i].minigameName == loadedApplicationLevelName) {
								return myMiniGames [i].backgroundMusic;
						}
				}
				return string.Empty;
		}

		public static string getDifferenceValidSound (string loadedApplicationLevelName)
		{
				for (int i=0; i<myMiniGames.Count; ++i) {
						if (myMiniGames [i].minigameName == loadedApplicationLevelName) {
								return myMiniGames [i].differenceValid;
						}
				}
				return string.Empty;
		}

		public static string getDifferenceNotValidSound (string loadedApplicationLevelName)
		{
				for (int i=0; i<myMiniGames.Count; ++i) {
						if (myMiniGames [i].minigameName == loadedApplicationLevelName) {
								return myMiniGames [i].differenceNotValid;
						}
				}
				return string.Empty;
		}

		public static string getFinishedAnimationFunctionName (string loadedApplicationLevelName)
		{
				for (int i=0; i<myMiniGames.Count; ++i) {
						if (myMiniGames [i].minigameName == loadedApplicationLevelName) {
								return myMiniGames [i].finishedAnimation;
						}
				}
				return string.Empty;
		}

		private class MiniGame
		{
				public string finishedAnimation;
				public string minigameName;
				public string backgroundMusic;
				public string differenceValid;
				public string differenceNotValid;

				/// <summary>
				/// The arguments run in this order: name, finished animation, background music,
				/// valid sound, not-valid sound.
				/// </summary>
				public MiniGame (string new_minigameName, string new_finishedAnimation,
                 string new_backGroundMusic,
                 string new_differenceValid, string new_differenceNotValid,string backGround_Music)
				{
						minigameName = new_minigameName;
						backgroundMusic = new_backGroundMusic;
						differenceValid = new_differenceValid;
						differenceNotValid = new_differenceNotValid;
						finishedAnimation = new_finishedAnimation;

				}
		}
}
