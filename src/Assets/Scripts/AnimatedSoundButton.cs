/// <summary>
/// Makes a menu button react to mouse hover by raycasting from the cursor every frame. When the ray
/// first lands on this object's collider, the object's animation is rewound and played and a
/// "&lt;name&gt;_OVER" sound plays. When the ray later hits a different collider after the clip has
/// passed 0.3 seconds, the animation plays on and a "&lt;name&gt;_OUT" sound plays. thisHoverOn
/// stops the enter branch from repeating while the cursor stays on the button. The four button
/// flags, set only for the four known collider names, decide whether the leave sound plays.
/// </summary>
public class AnimatedSoundButton : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip clickMeSound;
    public UnityEngine.AudioClip rollOverMeSound_IN;
    public UnityEngine.AudioClip rollOverMeSound_OUT;
    private bool thisHoverOn;
    private bool buttonPlay;
    private bool buttonExtras;
    private bool buttonOptions;
    private bool buttonExit;
    private string animationName;
    private void Start()
    {
        this.thisHoverOn = false;
        // The object needs an Animation component with a default clip, whose name is used to look
        // up the animation state.
        this.animationName = this.GetComponent<UnityEngine.Animation>().clip.name;
    }
    private void Update()
    {
        UnityEngine.RaycastHit hit;
        UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
        // Nothing happens on frames where the ray hits no collider. Moving onto empty space
        // therefore does not trigger the leave branch until some other collider is hit.
        if ( UnityEngine.Physics.Raycast(ray, out hit) )
        {
            if ( ( hit.collider.name == this.name ) && ( ( this.thisHoverOn == false ) && ( this.animation[this.animationName].time < 0.3f ) ) )
            {
                if ( hit.collider.name == "Button_MM_Play" )
                {
                    this.buttonPlay = true;
                }
                if ( hit.collider.name == "Button_MM_Extras" )
                {
                    this.buttonExtras = true;
                }
                if ( hit.collider.name == "Button_MM_Options" )
                {
                    this.buttonOptions = true;
                }
                if ( hit.collider.name == "Button_MM_Exit" )
                {
                    this.buttonExit = true;
                }
                this.thisHoverOn = true;
                this.RewindAnimation();
                this.PlayAnimation();
                UnityEngine.GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(hit.collider.name + "_OVER", 1, false);
            }
            if ( ( hit.collider.name != this.name ) && ( this.animation[this.animationName].time >= 0.3f ) )
            {
                this.thisHoverOn = false;
                this.PlayAnimation();
                // This branch can run on consecutive frames while the cursor rests on another
                // collider. Clearing each flag after its sound keeps the _OUT sound to one play
                // per hover.
                if ( this.buttonExit == true )
                {
                    UnityEngine.GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(this.name + "_OUT", 1, false);
                    this.buttonExit = false;
                }
                if ( this.buttonOptions == true )
                {
                    UnityEngine.GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(this.name + "_OUT", 1, false);
                    this.buttonOptions = false;
                }
                if ( this.buttonExtras == true )
                {
                    UnityEngine.GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(this.name + "_OUT", 1, false);
                    this.buttonExtras = false;
                }
                if ( this.buttonPlay == true )
                {
                    UnityEngine.GameObject.Find("Main Camera").GetComponent<SoundManager>().AddFxSound(this.name + "_OUT", 1, false);
                    this.buttonPlay = false;
                }
            }
        }
    }
    private void StopAnimation()
    {
        this.animation[this.animationName].speed = 0;
    }
    private void PlayAnimation()
    {
        this.animation[this.animationName].time = this.animation[this.animationName].time + 0.01f;
        this.animation[this.animationName].speed = 1;
    }
    private void RewindAnimation()
    {
        this.animation[this.animationName].time = 0;
    }
}
