/// <summary>
/// Plays a sprite-sheet animation by moving the main texture's offset across a grid of
/// uvAnimationTileX by uvAnimationTileY tiles. initialTime accumulates since the last restart. Once
/// it passes DelayStart, the frame index is the excess time times framesPerSecond, counted forward,
/// or backward from the last tile when rewind is set. PingPong alternates forward and backward runs
/// by swapping DelayMiddle and DelayEnd into DelayStart. Otherwise, loop and stopAtLastFrame decide
/// whether a run repeats, clamps or keeps counting.
/// </summary>
public class AnimationScript : UnityEngine.MonoBehaviour
{
    public bool rewind;
    public int uvAnimationTileX;
    public int uvAnimationTileY;
    public int framesPerSecond;
    public float DelayEnd;
    public float DelayStart;
    public bool loop;
    public bool PingPong;
    public float DelayMiddle;
    public bool stopAtLastFrame;
    private float initialTime;
    private int currentFrame;
    /// <summary>
    /// The defaults are a 5 by 6 grid (30 frames) at 6 frames per second after a 5 second wait, in
    /// ping-pong mode. Values serialized on the component replace them.
    /// </summary>
    public AnimationScript()
    {
        this.uvAnimationTileX = 5;
        this.uvAnimationTileY = 6;
        this.framesPerSecond = 6;
        this.DelayStart = 5;
        this.loop = true;
        this.PingPong = true;
        this.DelayMiddle = 2;
        this.stopAtLastFrame = true;
    }
    private void Start()
    {
        if ( !this.rewind )
        {
            this.ShowFrame(0);
        }
        else
        {
            this.ShowFrame(( this.uvAnimationTileX * this.uvAnimationTileY ) - 1);
        }
        // PingPong overrides rewind and loop, so it always begins at frame 0 and counts forward.
        if ( this.PingPong )
        {
            this.ShowFrame(0);
            this.rewind = false;
            this.loop = false;
        }
        this.initialTime = 0;
    }
    private void Update()
    {
        this.initialTime = this.initialTime + UnityEngine.Time.deltaTime;
        if ( this.initialTime > this.DelayStart )
        {
            if ( this.PingPong )
            {
                if ( !this.rewind )
                {
                    // On the forward run, the last index 29 of 30 tiles is reached about 4.83 s
                    // after DelayStart at 6 fps. rewind then flips and DelayMiddle replaces
                    // DelayStart, so the original delay governs only the first run.
                    if ( this.currentFrame >= ( ( this.uvAnimationTileX * this.uvAnimationTileY ) - 1 ) )
                    {
                        this.rewind = true;
                        this.DelayStart = this.DelayMiddle;
                        this.initialTime = 0;
                    }
                    else
                    {
                        this.currentFrame = ( int )( ( this.initialTime - this.DelayStart ) * this.framesPerSecond );
                    }
                }
                else
                {
                    // The backward run starts at 30 - 0 - 1 = 29 right after the delay. Once it
                    // drops below 1, DelayEnd becomes the next wait and the forward run restarts.
                    this.currentFrame = ( this.uvAnimationTileX * this.uvAnimationTileY ) - ( int )( ( this.initialTime - this.DelayStart ) * this.framesPerSecond ) - 1;
                    if ( this.currentFrame < 1 )
                    {
                        this.DelayStart = this.DelayEnd;
                        this.initialTime = 0;
                        this.rewind = false;
                    }
                }
            }
            else
            {
                if ( !this.rewind )
                {
                    if ( this.loop )
                    {
                        // The looping run continues until the index exceeds the tile count (31 or
                        // more for 30 tiles). It then holds that index until initialTime passes
                        // DelayStart plus DelayEnd, and restarts from 1 with the timer at 0.
                        if ( this.currentFrame > ( this.uvAnimationTileX * this.uvAnimationTileY ) )
                        {
                            if ( this.initialTime > ( this.DelayStart + this.DelayEnd ) )
                            {
                                this.initialTime = 0;
                                this.currentFrame = 1;
                            }
                        }
                        else
                        {
                            this.currentFrame = ( int )( ( this.initialTime - this.DelayStart ) * this.framesPerSecond );
                        }
                    }
                    else
                    {
                        this.currentFrame = ( int )( ( this.initialTime - this.DelayStart ) * this.framesPerSecond );
                        if ( ( this.currentFrame > ( ( this.uvAnimationTileX * this.uvAnimationTileY ) - 1 ) ) && this.stopAtLastFrame )
                        {
                            this.currentFrame = ( this.uvAnimationTileX * this.uvAnimationTileY ) - 1;
                        }
                    }
                }
                else
                {
                    if ( this.loop )
                    {
                        this.currentFrame = ( this.uvAnimationTileX * this.uvAnimationTileY ) - ( int )( ( this.initialTime - this.DelayStart ) * this.framesPerSecond ) - 1;
                        if ( this.currentFrame < 1 )
                        {
                            this.initialTime = 0;
                            this.DelayStart = this.DelayEnd;
                        }
                    }
                    else
                    {
                        this.currentFrame = ( this.uvAnimationTileX * this.uvAnimationTileY ) - ( int )( ( this.initialTime - this.DelayStart ) * this.framesPerSecond ) - 1;
                        if ( this.currentFrame < 1 )
                        {
                            this.currentFrame = 1;
                        }
                    }
                }
            }
            this.ShowFrame(this.currentFrame);
        }
    }
    private void ShowFrame(int index)
    {
        UnityEngine.Vector2 tileSize = new UnityEngine.Vector2(1f / this.uvAnimationTileX, 1f / this.uvAnimationTileY);
        float column = index % this.uvAnimationTileX;
        float row = index / this.uvAnimationTileX;
        // Row 0 is the top strip because texture v grows upward. For index 7 on a 5 by 6 grid, the
        // tile is 0.2 by about 0.167, at column 2, row 1, giving an offset of (0.4, about 0.667).
        UnityEngine.Vector2 offset = new UnityEngine.Vector2(column * tileSize.x, ( 1 - tileSize.y ) - ( row * tileSize.y ));
        this.GetComponent<UnityEngine.Renderer>().material.SetTextureOffset("_MainTex", offset);
        this.GetComponent<UnityEngine.Renderer>().material.SetTextureScale("_MainTex", tileSize);
    }
}
