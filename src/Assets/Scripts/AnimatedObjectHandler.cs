/*
 * Shows one caption at a time and forwards a set of parameterless handlers to other scene objects
 * found by name. OnShowGUIText moves to the next entry of the TextMessageParser on
 * "MainMenuCameraUtil", plays its sound and starts a fade-in. OnHideGUIText starts a fade-out.
 * OnGUI draws the current entry's eng text each frame, and Update steps the fades, sharing timer
 * with the fade methods. The other handlers mostly set flags on, or call, the CinematicsManager of
 * "AudioSourceHolder"; one rebuilds every SetRenderQueue component in the scene.
 */
using System;
public class AnimatedObjectHandler : UnityEngine.MonoBehaviour
{
    private int currentOption;
    private int offSet;
    private int textMessageLength;
    private UnityEngine.Rect GUITextZone;
    private UnityEngine.Rect GUITextBottomRight;
    private UnityEngine.Rect GUITextBottomLeft;
    private UnityEngine.Rect GUITextTopRight;
    private UnityEngine.Rect GUITextTopLeft;
    private UnityEngine.Rect GUITextLeft;
    private UnityEngine.Rect GUITextTop;
    private UnityEngine.Rect GUITextRight;
    private UnityEngine.Rect GUITextBottom;
    private bool callGUILabelMethod;
    private bool toFadeIn;
    private bool toFadeOut;
    private UnityEngine.Color localColor;
    private UnityEngine.Color localOutline;
    private float timer;
    public UnityEngine.GUISkin font;
    public UnityEngine.GUISkin outline;
    private UnityEngine.GUIStyle textAligner;
    private bool tempValueSet;
    private void Start()
    {
        this.currentOption = -1;
        this.offSet = 1;
        this.callGUILabelMethod = false;
        this.toFadeIn = false;
        this.toFadeOut = false;
        this.localColor = UnityEngine.Color.white;
        this.localOutline = UnityEngine.Color.grey;
        this.timer = 0;
        this.tempValueSet = false;
    }
    private void Update()
    {
        // timer counts frames, not seconds. Each fade step resets it to 0, so the check keeps
        // passing every frame while a fade flag is set. With neither flag set it climbs to 5, and
        // Update then does nothing until OnShowGUIText zeroes it.
        if ( this.timer < 5 )
        {
            this.timer = this.timer + 1;
            if ( this.toFadeOut )
            {
                this.OnFadeOut();
            }
            if ( this.toFadeIn )
            {
                this.OnFadeIn();
            }
        }
    }
    private void OnFadeIn()
    {
        // Text alpha rises by 0.05 per frame and stops once it reaches 1, which takes about 20
        // frames from 0. The outline alpha rises by 0.008 on every step.
        if ( this.localColor.a < 1 )
        {
            this.localColor.a = this.localColor.a + 0.05f;
        }
        this.localOutline.a = this.localOutline.a + 0.008f;
        this.timer = 0;
    }
    private void OnFadeOut()
    {
        this.localOutline.a = this.localOutline.a - 0.008f;
        this.localColor.a = this.localColor.a - 0.05f;
        this.timer = 0;
    }
    private void OnStart()
    {
    }
    private void OnStop()
    {
        if ( !UnityEngine.GameObject.Find("AudioSourceHolder").GetComponent<CinematicsManager>().skipButtonPressed )
        {
            UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Tranzitie Laterala"));
        }
    }
    private void OnShowGUIText()
    {
        this.timer = 0;
        // Both alphas start at 0, so each new caption fades in from invisible. Clearing toFadeOut
        // keeps a running fade-out from being applied in the same frames as the fade-in.
        this.localColor.a = 0;
        this.localOutline.a = 0;
        this.toFadeIn = true;
        this.toFadeOut = false;
        this.callGUILabelMethod = true;
        // The index advances only while another entry exists. With 3 entries, successive calls
        // give 0, 1 and 2, and a fourth call keeps 2 and plays no sound.
        if ( this.currentOption < UnityEngine.GameObject.Find("MainMenuCameraUtil").GetComponent<TextMessageParser>().TextMessagesList[ 0 ].ObjClickNamesClasses.Count - 1 )
        {
            this.currentOption++;
            // The sound key is the scene name, an underscore and the new index, for example "L_0"
            // for a scene named L.
            UnityEngine.GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(UnityEngine.Application.loadedLevelName + "_" + this.currentOption, 1, false);
        }
    }
    private void OnHideGUIText()
    {
        this.localColor.a = 1;
        this.localOutline.a = 1;
        this.toFadeOut = true;
        this.toFadeIn = false;
    }
    private void OnGUI()
    {
        GUISizer.BeginGUI();
        // The ratio is formatted to three decimals with the invariant culture and cut to three
        // characters. 1280x1024 gives 1.25, then "1.250", then "1.2"; 1024x768 gives "1.3";
        // 1920x1080 gives "1.7".
        string aspectRatio = ( ( float )UnityEngine.Screen.currentResolution.width / ( float )UnityEngine.Screen.currentResolution.height ).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Substring(0, 3);
        if ( this.callGUILabelMethod )
        {
            this.textAligner = UnityEngine.GUI.skin.label;
            // Only the vertical position changes: 700 for "1.2" or "1.5", 690 for "1.3", and 682.8
            // for any other ratio.
            if ( ( aspectRatio == "1.2" ) || ( aspectRatio == "1.5" ) )
            {
                this.GUITextZone = new UnityEngine.Rect(134.2f, 700f, 800f, 100f);
            }
            else
            {
                if ( aspectRatio == "1.3" )
                {
                    this.GUITextZone = new UnityEngine.Rect(134.2f, 690f, 800f, 100f);
                }
                else
                {
                    this.GUITextZone = new UnityEngine.Rect(134.2f, 682.8f, 800f, 100f);
                }
            }
            UnityEngine.GUI.skin = this.font;
            UnityEngine.GUI.color = this.localColor;
            UnityEngine.GUI.Label(this.GUITextZone, UnityEngine.GameObject.Find("MainMenuCameraUtil").GetComponent<TextMessageParser>().TextMessagesList[ 0 ].ObjClickNamesClasses[ this.currentOption ].eng);
        }
        GUISizer.EndGUI();
    }
    protected void OnRemoveUnusedItems()
    {
        // Destroy takes effect at the end of the frame, so the lines below still run.
        UnityEngine.Object.Destroy(this.gameObject);
        UnityEngine.GameObject.Find("AudioSourceHolder").GetComponent<CinematicsManager>().ambientMusicWasStarted = false;
        UnityEngine.Resources.UnloadUnusedAssets();
    }
    private void OnSwitchScripts()
    {
        System.Collections.IEnumerator enumerator;
        int queue;
        enumerator = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)).GetEnumerator();
        while ( enumerator.MoveNext() )
        {
            UnityEngine.GameObject sceneObject = ( UnityEngine.GameObject )enumerator.Current;
            try
            {
                // Where the lookup yields null, reading queue throws and the empty catch skips
                // that object.
                queue = sceneObject.GetComponent<SetRenderQueue>().queue;
                UnityEngine.Object.Destroy(sceneObject.GetComponent<SetRenderQueue>());
                // The new component gets the copied queue value. The old one's Destroy is
                // deferred, so both exist until the frame ends.
                sceneObject.AddComponent<SetRenderQueue>().queue = queue;
            }
            catch
            {
            }
        }
    }
    private void OnStartAmbientalMusic()
    {
        UnityEngine.GameObject.Find("AudioSourceHolder").GetComponent<CinematicsManager>().OnStartAmbientalMusic();
    }
    private void OnStopBackgroundMusic()
    {
        UnityEngine.GameObject.Find("AudioSourceHolder").GetComponent<CinematicsManager>().stopBackgroundMusic = true;
    }
    private void OnStartBackGroundMusic()
    {
        UnityEngine.GameObject.Find("AudioSourceHolder").GetComponent<CinematicsManager>().musicWasStarted = false;
    }
    private void ThisDoesNothing()
    {
    }
}
