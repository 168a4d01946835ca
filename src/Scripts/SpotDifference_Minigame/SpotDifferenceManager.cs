/*
 * Runs a spot-the-difference minigame. Start registers the fourth underscore-separated token of
 * each scene object named "minigame_obj..." in a TweenSet, where a token seen twice becomes a
 * pair, and places a text counter. Each frame, a click that hits an unfound pair marks it found
 * and stamps a circle on both its left and right copies. A click on the "Picture" drops an X and
 * counts a miss, and five misses within 3 seconds start a 5.5-second water overlay that blocks
 * input. When no paired token remains unfound, callGameManagerFinishedFunctions runs once;
 * SkipMinigame calls it directly as well.
 */
using UnityEngine;
using System.Collections;

public class SpotDifferenceManager : MonoBehaviour
{
		/// <summary>
		/// Circle marker stamped on both copies of a found difference.
		/// </summary>
		GameObject prefab;
		GameObject wrongPrefab;
		GameObject water;

		/// <summary>
		/// finished is set when no paired token remains unfound; declareFinished then stops Update
		/// from running the game again, so the finish call happens once.
		/// </summary>
		bool finished = false;
		bool declareFinished = false;

		MinigameMusicPlayer sounds = new MinigameMusicPlayer ();
		MinigameMusicPlayer backgroundMusic = new MinigameMusicPlayer ();

		TweenSet myTweens = new TweenSet ();
		bool isTimeStopped = false;
		bool isWaterFalling = false;

		/// <summary>
		/// Misses since the current miss window began; the fifth one starts the water overlay.
		/// </summary>
		int wrongHitCount = 0;

		/// <summary>
		/// Start of the 3-second miss window, reset by the first miss after the count drops to
		/// zero.
		/// </summary>
		System.DateTime start_stamp;

		GameObject textPlaceHolderPrefab;
		GameObject TextPlaceHolder;
		Color myColor;

		void Start ()
		{
				textPlaceHolderPrefab = (GameObject)Resources.Load ("MiniGame_TexPlaceHolder");

				// Renamed so that Update and later lookups can find it with GameObject.Find.
				TextPlaceHolder = Instantiate (textPlaceHolderPrefab, new Vector3 (-0.225f, -1.35f, -19f), Quaternion.identity) as GameObject;
				TextPlaceHolder.name = "TextPlaceHolder";
				GameObject.Find ("TextPlaceHolder").GetComponent<MeshRenderer> ().materials [0].color = Color.black;

				start_stamp = System.DateTime.Now;
				prefab = (GameObject)Resources.Load ("Circle_MiniGame");
				wrongPrefab = (GameObject)Resources.Load ("X");
				water = (GameObject)Resources.Load ("DaylightWater");
				// Tokens must be registered before Update shows or compares counts.
				parseRoomObjects ();
				setDetails ();
				gameObject.AddComponent<FinishedAnimation> ();

				OpenWorldGameManager.ContinueTransition ();
				GameObject.Find ("Main Camera").GetComponent<SoundManager> ().AddLoopSound ("Minigame_BG_Music_01", true, 1f, true);

		}

		private float getVolume ()
		{

				float volume = 1f;

				return volume;
		}

		private void setDetails ()
		{
				SpotDifferenceMiniGameValues.loadMinigames ();
				backgroundMusic.play (SpotDifferenceMiniGameValues.getBackGroundMusic (Application.loadedLevelName), getVolume (), true);
		}

		private void parseRoomObjects ()
		{
				// Only active objects are returned, so inactive difference objects are not
				// registered.
				GameObject[] obj = FindObjectsOfType (typeof(GameObject)) as GameObject [];
				foreach (GameObject o in obj) {
						string key = "minigame_obj";
						int keyIndex = o.name.IndexOf (key);
						if (keyIndex == 0) {
								// Example: "minigame_obj_left_cup" splits into four parts and
								// yields "cup"; its right-hand twin yields "cup" again, which
								// marks the pair. Names with three or fewer parts are skipped.
								if (o.name.Split ('_').Length > 3) {
										// Adds -z-0.2 to z, so every difference object ends at z =
										// -0.2 whatever its starting depth.
										o.transform.position += new Vector3 (0, 0, (-o.transform.position.z) - 0.2f);
										myTweens.addItem (new TweenItem (o.name.Split ('_') [3]));
								}
						}
			
				}
		}

		/// <summary>
		/// Returns the nearest collider's object, or null on a miss.
		/// </summary>
		public GameObject getHitBoject (Vector3 pos)
		{
				Ray ray = Camera.main.ScreenPointToRay (pos);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
						return hit.transform.gameObject;
				}
				return null;
		}

		/// <summary>
		/// On a miss, hit keeps its default value, so the point returned is Vector3.zero.
		/// </summary>
		public Vector3 getHitPoint (Vector3 pos)
		{
				Ray ray = Camera.main.ScreenPointToRay (pos);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
			
				}
				return hit.point;
		}

		/// <summary>
		/// Scans every collider on the ray, not just the nearest, and returns the first whose name
		/// contains "Picture"; the result (0,0,-200) means no picture was hit.
		/// </summary>
		public Vector3 wasPictureHit (Vector3 pos)
		{
				Ray ray = Camera.main.ScreenPointToRay (pos);
				RaycastHit[] hits = Physics.RaycastAll (ray);
				for (int i=0; i<hits.Length; ++i) {
						if (hits [i].transform.gameObject.name.Contains ("Picture")) {
								return hits [i].point;
						}
				}
				return new Vector3 (0f, 0f, -200f);
		}

		void Update ()
		{

				// Pushes the counter back to z = -109 while a dialogue is open and returns it to
				// -19 otherwise.
				if (DialogueManager.thisEnabled == false) {
						GameObject.Find ("TextPlaceHolder").transform.position = new Vector3 (-0.225f, -1.35f, -19);
				} else {
						GameObject.Find ("TextPlaceHolder").transform.position = new Vector3 (-0.225f, -1.35f, -109);
				}
				if ((!isWaterFalling) && (!declareFinished)) {
						if (!finished) {
								try {
										// The counter shows only while the GUI panel holder's
										// local y is at least 0; the empty catch covers a missing
										// holder.
										if (GameObject.Find ("GUIPannelHolder").transform.localPosition.y >= 0) {
												// Shows remaining pairs over all registered tokens,
												// e.g. "4/5" after one of five pairs is found;
												// unpaired tokens still count in the total.
												TextPlaceHolder.GetComponent<TextMesh> ().text = myTweens.getNotFoundTweenCount () + "/" + myTweens.getItemCount ();
										} else {
												TextPlaceHolder.GetComponent<TextMesh> ().text = string.Empty;
										}
								} catch {
								}

								if ((!isTimeStopped) && (!isWaterFalling)) {
						
										if (Input.GetMouseButtonDown (0)) {
												// True once more than 3 seconds have passed since
												// start_stamp, so any click after the window clears
												// the miss count.
												if (start_stamp.AddSeconds (3).CompareTo (System.DateTime.Now) < 0) {
														wrongHitCount = 0;
												}
												GameObject hit = getHitBoject (Input.mousePosition);
												if ((hit != null) && (hit.name.Contains ("minigame_obj"))) {
														if (hit.name.Split ('_').Length > 3) {
																string tweenName = hit.name.Split ('_') [3];
																// tweenFound succeeds only the first time a paired
																// token is clicked, so clicking a found difference
																// again plays the wrong-click sound.
																if (myTweens.tweenFound (tweenName)) {
														
																		GameObject.Find ("Main Camera").GetComponent<SoundManager> ().AddFxSound ("Minigame_Diff_found", 1f, false);
														
																		// Both the "minigame_obj_right_" and
																		// "minigame_obj_left_" objects must exist and carry
																		// a BoxCollider.
																		GameObject source = GameObject.Find ("minigame_obj_right_" + tweenName);
																		GameObject newHit = Instantiate (prefab, source.transform.position + new Vector3 (0, 0, 0.117f), Quaternion.identity) as GameObject;

																		BoxCollider box = source.GetComponent<BoxCollider> ();
																		// The marker's scale comes from the collider: a 0.2
																		// by 0.1 box gives (0.58, 0.58, 0.29).
																		newHit.transform.localScale = new Vector3 (Mathf.Max (box.size.x, box.size.y) * 2.9f, Mathf.Max (box.size.x, box.size.y) * 2.9f, box.size.y * 2.9f);

																		source = GameObject.Find ("minigame_obj_left_" + tweenName);
																		newHit = Instantiate (prefab, source.transform.position + new Vector3 (0, 0, 0.117f), Quaternion.identity) as GameObject;

																		box = source.GetComponent<BoxCollider> ();
																		newHit.transform.localScale = new Vector3 (Mathf.Max (box.size.x, box.size.y) * 2.9f, Mathf.Max (box.size.x, box.size.y) * 2.9f, box.size.y * 2.9f);
																} else {
																		GameObject.Find ("Main Camera").GetComponent<SoundManager> ().AddFxSound ("Minigame_Diff_wrong_clik", 1f, false);
																}
																int notFoundCount = myTweens.getNotFoundTweenCount ();
																TextPlaceHolder.GetComponent<TextMesh> ().text = myTweens.getNotFoundTweenCount () + "/" + myTweens.getItemCount ();
																if (notFoundCount == 0) {
																		finished = true;
																}
														}
												} else if ((hit != null) && (hit.name.Contains ("Picture"))) {
														GameObject.Find ("Main Camera").GetComponent<SoundManager> ().AddFxSound ("Minigame_Diff_wrong_clik", 1f, false);
														if (wrongHitCount == 0) {
																start_stamp = System.DateTime.Now; 
														}
														Vector3 hitPos = wasPictureHit (Input.mousePosition);
														// Subtracting (-0.15, 0, z+0.3) puts the X at
														// (x+0.15, y, -0.3).
														Instantiate (wrongPrefab, hitPos - new Vector3 (-0.15f, 0, hitPos.z + 0.3f), Quaternion.identity);
														wrongHitCount++;
														// Exactly the fifth miss starts the water. While it
														// runs, the whole input branch is skipped, and
														// runWater resets the count afterwards.
														if (wrongHitCount == 5) {
																StartCoroutine (runWater ());
														}
												
												}
										}
								}
						}
						if (finished) {
								TextPlaceHolder.GetComponent<TextMesh> ().text = string.Empty;
								callGameManagerFinishedFunctions ();
								declareFinished = true;			
						}
				}
		}

		/// <summary>
		/// Shows the "Done" end-of-level dialogue; SkipMinigame calls this directly to end the game
		/// on a skip.
		/// </summary>
		public void callGameManagerFinishedFunctions ()
		{
				GameObject.Find ("OpenWorldGameManagerHolder").GetComponent<OpenWorldGameManager> ().CustomCallShowDialogue_StartEndLevel ("Done");
		}

		/// <summary>
		/// Runs the finish animation only if FinishedAnimation hasn't loaded one, using the table
		/// entry for the level name.
		/// </summary>
		private void startAnimation ()
		{
				if (!gameObject.GetComponent<FinishedAnimation> ().isAnimationLoaded) {
						gameObject.GetComponent<FinishedAnimation> ().runAnimation (SpotDifferenceMiniGameValues.getFinishedAnimationFunctionName (Application.loadedLevelName));
				}
		}

		IEnumerator runWater ()
		{            
				GameObject.Find ("Main Camera").GetComponent<SoundManager> ().AddFxSound ("Minigame_Diff_waterscreen_up", 1f, false);
				isWaterFalling = true;
				GameObject myWater = Instantiate (water, new Vector3 (0, -8.1519f, -0.09f), Quaternion.identity) as GameObject;
				myWater.transform.eulerAngles = new Vector3 (270, 0, 0);
				// The overlay stays for 5.5 seconds before clicks are accepted again.
				yield return new WaitForSeconds (5.5f);
				Destroy (myWater);
				wrongHitCount = 0;
				isWaterFalling = false;
		}
}
