/*
 * Scroll-wheel and keypad zoom for the main camera, which moves along z between about -30 and -24
 * in steps of 2. Static flags shared by every instance drive a one-time initialisation pass inside
 * Update, which caches scene objects and the room's edges from the RoomBackground transform.
 * Zooming out also re-centres the camera on x and y so the view keeps clear of the room walls,
 * using per-aspect-ratio limits. setWideCRTScreen resets the camera and aspect, and depends on the
 * initialisation pass having run first.
 */
using UnityEngine;
using System;

public class ZoomInOut03 : MonoBehaviour {

	private float zoomPosition;
	private float cameraZoomInOutSpeed;
	private float borderValueTolerance;
	/// <summary>
	/// Horizontal camera offsets at the two ends of the zoom range, chosen per aspect ratio and
	/// room width and interpolated on zoom-out.
	/// </summary>
	private float xBorderMaxZoom;
	private float xBorderMinZoom;
	/// <summary>
	/// Room edges from the initialisation pass; each vector uses one axis only, the other
	/// components are zero.
	/// </summary>
	private Vector3 roomBorderLeft;
	private Vector3 roomBorderRight;
	private Vector3 roomBorderUp;
	private Vector3 roomBorderDown;
	private GameObject roomBackgroundReference;
	private GameObject coliderMainCameraReference;
	private GameObject backGroundBorderLeftReference;
	private GameObject backGroundBorderRightReference;
	private GameObject backGroundBorderUpReference;
	private GameObject backGroundBorderDownReference;
	public static bool setWideCRTScreenApplied = false;
    public static bool wideScreenEnabled = false;
    /// <summary>
    /// Static, so a reset from any instance re-triggers the initialisation pass in every instance's
    /// next Update.
    /// </summary>
    private static bool thisInitialisedStarted = false;
    public static bool thisInitialisedFinished = false;
    private float delayTimer = 0.0f;

    void Start(){
		resetInitStatus ();
	}

    /// <summary>
    /// Arms the initialisation pass for the next frame and refreshes the widescreen choice from the
    /// game manager's setting.
    /// </summary>
    public static void resetInitStatus(){
		thisInitialisedStarted = true;
		thisInitialisedFinished = false;
		setWideCRTScreenApplied = false;
		wideScreenEnabled = OpenWorldGameManager.managerWideScreen;
	}

	void Update () {
		if (thisInitialisedStarted && thisInitialisedFinished == false) {
			borderValueTolerance = 0.5f; //0.5f strikes a good line between looks and good performance (lower means heavier camera local zone calculations)
			cameraZoomInOutSpeed = 2.0f;
			delayTimer = 3.0f;  
			backGroundBorderLeftReference = GameObject.Find ("BackGroundBorderLeft");
			backGroundBorderRightReference = GameObject.Find ("BackGroundBorderRight");
			backGroundBorderUpReference = GameObject.Find ("BackGroundBorderUp");
			backGroundBorderDownReference = GameObject.Find ("BackGroundBorderDown");
			roomBackgroundReference = GameObject.Find ("RoomBackground");
			coliderMainCameraReference = GameObject.Find ("ColiderMainCamera");
			// Edges are centre plus or minus half the scale, e.g. x 0 with scale 40 gives left -20
			// and right 20.
			roomBorderLeft = new Vector3 (roomBackgroundReference.transform.position.x - (roomBackgroundReference.transform.localScale.x / 2.0f), 0.0f, 0.0f);
			roomBorderRight = new Vector3 (roomBackgroundReference.transform.position.x + (roomBackgroundReference.transform.localScale.x / 2.0f), 0.0f, 0.0f);
			roomBorderUp = new Vector3 (0.0f, roomBackgroundReference.transform.position.y + (roomBackgroundReference.transform.localScale.y / 2.0f), 0.0f);
			roomBorderDown = new Vector3 (0.0f, roomBackgroundReference.transform.position.y - (roomBackgroundReference.transform.localScale.y / 2.0f), 0.0f);
            setWideCRTScreenApplied = false;
            // Clearing the started flag makes this block run once per reset.
            thisInitialisedStarted = false;
			thisInitialisedFinished = true;
		}
		if (thisInitialisedFinished) {
			delayTimer -= 0.1f;
			// Zoom is ignored while any blocker collider is enabled or the list animation flag is
			// set.
			if (CheckForBlockers () == false && HorizontalGUIObjectTextList.lastObjectAnimation==false) {
				// GetKey is true every frame the key is held, so holding plus keeps zooming by 2
				// per frame until the limit.
				if (Input.GetAxis ("Mouse ScrollWheel") > 0.0f || Input.GetKey (KeyCode.KeypadPlus) || Input.GetKey (KeyCode.Equals)) {
					// Zoom-in only changes z; from -30 it reaches -28, -26, -24 and then stops
					// because -24 is not below -24.
					if (GameObject.Find ("Main Camera").camera.transform.position.z < -24) {
						zoomPosition = GameObject.Find ("Main Camera").camera.transform.position.z;
						zoomPosition = zoomPosition + (1.0f * cameraZoomInOutSpeed);
						GameObject.Find ("Main Camera").camera.transform.position = new Vector3 (GameObject.Find ("Main Camera").camera.transform.position.x, GameObject.Find ("Main Camera").camera.transform.position.y, zoomPosition);
					}
				} 
				if (Input.GetAxis ("Mouse ScrollWheel") < 0.0f || Input.GetKey (KeyCode.KeypadMinus) || Input.GetKey ("-")) {
					// Zoom-out stops once z reaches -30; unlike zoom-in it also recomputes x and y
					// below.
					if (GameObject.Find ("Main Camera").camera.transform.position.z > -30.0f) {
						zoomPosition = GameObject.Find ("Main Camera").camera.transform.position.z;
						zoomPosition = zoomPosition - (1.0f * cameraZoomInOutSpeed);
						// Border marker positions are read before the camera moves, so the wall
						// tests use this frame's pre-move positions.
						Vector3 xBackGroundBorderLeftReference = backGroundBorderLeftReference.transform.position;
						Vector3 xBackGroundBorderRightReference = backGroundBorderRightReference.transform.position;
						Vector3 xBackGroundBorderUpReference = backGroundBorderUpReference.transform.position;
						Vector3 xBackGroundBorderDownReference = backGroundBorderDownReference.transform.position;

						if (wideScreenEnabled == false) {
                            // Ratio matching is by exact string; if none matches, the limits keep
                            // their values from an earlier frame, zero at first.
                            if (CameraCollisionAdjust.resolutionRaport == "1.2") {
                                // A RoomBackground wider than 19.2 units uses the larger pair of
                                // offsets.
                                if (roomBackgroundReference.transform.localScale.x > 19.2f)
                                {
                                    xBorderMaxZoom = 15.0f;
                                    xBorderMinZoom = 12.22f;
                                }
                                else
                                {
                                    xBorderMaxZoom = 5.54f;
                                    xBorderMinZoom = 2.824f;
                                }
                            }
                            if (CameraCollisionAdjust.resolutionRaport == "1.3") {
                                if (roomBackgroundReference.transform.localScale.x > 19.2f)
                                {
                                    xBorderMaxZoom = 14.905f;
                                    xBorderMinZoom = 12.02f;
                                }
                                else
                                {
                                    xBorderMaxZoom = 5.252f;
                                    xBorderMinZoom = 2.354f;
                                }
                            }
                            if (CameraCollisionAdjust.resolutionRaport == "1.5") {
                                if (roomBackgroundReference.transform.localScale.x > 19.2f)
                                {
                                    xBorderMaxZoom = 14.365f;
                                    xBorderMinZoom = 11.120f;
                                }
                                else
                                {
                                    xBorderMaxZoom = 4.734f;
                                    xBorderMinZoom = 1.486f;
                                }
                            }
                            if (CameraCollisionAdjust.resolutionRaport == "1.6") {
                                if (roomBackgroundReference.transform.localScale.x > 19.2f)
                                {
                                    xBorderMaxZoom = 14.05f;
                                    xBorderMinZoom = 10.59f;
                                }
                                else
                                {
                                    xBorderMaxZoom = 4.408f;
                                    xBorderMinZoom = 0.956f;
                                }
                            }
                            if (CameraCollisionAdjust.resolutionRaport == "1.7") {
                                if (roomBackgroundReference.transform.localScale.x > 19.2f)
                                {
                                    xBorderMaxZoom = 13.420f;
                                    xBorderMinZoom = 9.580f;
                                }
                                else
                                {
                                    xBorderMaxZoom = 3.822f;
                                    xBorderMinZoom = 0.00f;
                                }
                            }
                        } else {
                            if (roomBackgroundReference.transform.localScale.x > 19.2f)
                            {
                                xBorderMaxZoom = 13.420f;
                                xBorderMinZoom = 9.580f;
                            }
                            else
                            {
                                xBorderMaxZoom = 3.822f;
                                xBorderMinZoom = 0.00f;
                            }
                        }

                        // Runs after either branch above, so windowed non-editor builds with ratio
                        // "1.3" take these limits even when a widescreen pair was chosen.
                        if (Screen.fullScreen == false&&Application.platform!=RuntimePlatform.WindowsEditor&&CameraCollisionAdjust.resolutionRaport == "1.3") {
                            if (roomBackgroundReference.transform.localScale.x > 19.2f)
							{
								xBorderMaxZoom = 14.905f;
								xBorderMinZoom = 12.02f;
							}
							else
							{
								xBorderMaxZoom = 5.252f;
								xBorderMinZoom = 2.354f;
							}

						}

						// Start from the current position, so an axis keeps its value unless a
						// wall test below fires.
						float xNewCameraPosition = GameObject.Find ("Main Camera").camera.transform.position.x;
						float yNewCameraPosition = GameObject.Find ("Main Camera").camera.transform.position.y;

						//left wall test
						if (xBackGroundBorderLeftReference.x - borderValueTolerance < roomBorderLeft.x) {
							// Linear in zoom: at z -30 the x offset is -min, and each 12 units of
							// z add the span between limits. For ratio "1.2" in a large room at z
							// -26: 4 * 2.78 / 12 = 0.9267, giving x -13.1467.
							xNewCameraPosition = ((30.0f + zoomPosition) * -(xBorderMaxZoom-xBorderMinZoom)/12.0f) - xBorderMinZoom;
						}

						// Checked after the left wall, so when both markers are outside the room
						// this right-side value wins.
						if (xBackGroundBorderRightReference.x + borderValueTolerance > roomBorderRight.x) {
							xNewCameraPosition = ((30.0f + zoomPosition) * (xBorderMaxZoom-xBorderMinZoom)/12.0f) + xBorderMinZoom;
						}

						// y is only adjusted when it is already non-zero, so a vertically centred
						// camera stays at y 0; at z -26 this gives 4 * 0.17825 = 0.713.
						if (xBackGroundBorderUpReference.y + borderValueTolerance > roomBorderUp.y&&yNewCameraPosition!=0) {
							yNewCameraPosition = ((30.0f + zoomPosition) * 0.17825f);
						}

						if (xBackGroundBorderDownReference.y - borderValueTolerance < roomBorderDown.y&&yNewCameraPosition!=0) {
							yNewCameraPosition = ((30.0f + zoomPosition) * -0.17825f);
						}
						 
						GameObject.Find ("Main Camera").camera.transform.position = new Vector3 (xNewCameraPosition, yNewCameraPosition, zoomPosition);
						// Keeps the camera collider object at the camera's new position.
						coliderMainCameraReference.transform.position = GameObject.Find ("Main Camera").camera.transform.position;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reports true when any named blocker exists and its BoxCollider is enabled. Each lookup has
	/// its own try block, so a missing object or component throws, is swallowed, and counts as not
	/// blocking without skipping the remaining checks.
	/// </summary>
	public bool CheckForBlockers(){
		bool returnBoolean = false;
		try {
			if(GameObject.Find("ClickBlocker").GetComponent<BoxCollider>().enabled){
				returnBoolean = true;
			}
		}catch{
		}
		try {
			if(GameObject.Find("AllAssetsBlocker").GetComponent<BoxCollider>().enabled){
				returnBoolean = true;
			}
		}catch{
		}
		try {
			if(GameObject.Find("Main_Menu_Transparent_Background").GetComponent<BoxCollider>().enabled){
				returnBoolean = true;
			}
		}catch{
		}
		try {
			if(GameObject.Find("OptionsPanelBlocker").GetComponent<BoxCollider>().enabled){
				returnBoolean = true;
			}
		}catch{
		}
		try {
			if(GameObject.Find("TransparentBgScroll").GetComponent<BoxCollider>().enabled){
				returnBoolean = true;
			}
		}catch{
		}

		return returnBoolean;
	}

	/// <summary>
	/// Uses coliderMainCameraReference, which only the initialisation pass in Update assigns, so it
	/// must run after that pass.
	/// </summary>
	public void setWideCRTScreen(){
		GameObject.Find ("Main Camera").camera.transform.position = new Vector3 (0.0f, 0.0f, -30.0f);
		coliderMainCameraReference.transform.position = GameObject.Find ("Main Camera").camera.transform.position;
        // Scale is -z / 30, which is 1 at the reset position z -30.
        GameObject.Find ("ColiderMainCamera").transform.localScale = new Vector3 (-GameObject.Find ("Main Camera").camera.transform.position.z / 30.0f, -GameObject.Find ("Main Camera").camera.transform.position.z / 30.0f, 1.0f);
        // Border coordinates are rebuilt after the camera is placed back at its reset position.
        GameObject.Find ("Main Camera").GetComponent<CameraCollisionAdjust> ().initBackGroundBorderCoords ();
		
		//WIDESCREEN SET ENABLED=TRUE
		if (wideScreenEnabled) {
			GameObject.Find ("Main Camera").camera.aspect = 1.77f;
			// Setting the ratio string to "1.7" makes zoom-out use the limits that the widescreen
			// branch also uses.
			CameraCollisionAdjust.resolutionRaport = "1.7";
		} else {
			if (Screen.fullScreen&&Application.platform!=RuntimePlatform.WindowsEditor) {
				// The invariant culture makes "1.3" parse as 1.3 whatever the system's decimal
				// separator is.
				GameObject.Find ("Main Camera").camera.aspect = float.Parse(CameraCollisionAdjust.resolutionRaport, System.Globalization.CultureInfo.InvariantCulture);
			} else {
				// Windowed and editor runs fall back to a fixed 1.3 aspect.
				GameObject.Find ("Main Camera").camera.aspect = 1.3f;
			}
		}
	}

}
