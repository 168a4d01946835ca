// Stand-in for the Unity 4 engine (the host): the built-in components and assets the scripts touch - renderers,
// materials, shaders, textures, text meshes, lights, sounds, animations and particles. Nothing is drawn or heard:
// they hold their values, and sounds and animations run for their length over the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's built-in components and assets as plain value holders. Materials keep
    /// colours, textures, offsets and scales in dictionaries keyed by property name and give
    /// defaults for unset ones. Renderers share one material array until the first read of material
    /// or materials gives them renamed copies. A texture keeps a pixel array that it can encode as
    /// PNG. Audio sources and animations advance their play positions through the frame-driven
    /// Tick, and stop or wrap when a clip's length is reached.
    /// </summary>
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, while Unity's Shader.Find returns null when no
        /// shader of that name exists.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        private Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = "";
        }

        internal Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        private Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
        private void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        private Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
        public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
        public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
        public void SetTextureOffset(string propertyName, Vector2 value) { offsets[propertyName] = value; }
        private Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : Vector2.one; }
        public void SetTextureScale(string propertyName, Vector2 value) { scales[propertyName] = value; }
    }

    public class Renderer : Component
    {
        private bool enabledFlag = true;
        private Material[] shared = new Material[] { new Material(new Shader { name = "Diffuse" }) };
        private bool instanced;

        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }

        internal override void CloneReset()
        {
            instanced = false;
        }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { shared = new Material[] { value }; instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); instanced = false; }
        }

        // As in Unity, the first use of 'material(s)' gives this renderer its own copies.
        public Material material
        {
            get { return materials.Length > 0 ? shared[0] : null; }
            set { sharedMaterial = value; instanced = true; }
        }

        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    instanced = true;
                    shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" });
                }
                return (Material[])shared.Clone();
            }
            set { shared = (Material[])value.Clone(); instanced = true; }
        }

        public Bounds bounds
        {
            // Built from the transform's position and lossy scale in this stub, while Unity's
            // renderer bounds enclose the drawn mesh in world space.
            get { return new Bounds(transform.position, transform.lossyScale); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleRenderer : Renderer
    {
        public float maxParticleSize = 0.25f;
    }

    public enum TextureFormat { ARGB32 = 5 }

    public class Texture : Object
    {
        internal int texWidth;
        internal int texHeight;

        public virtual int width { get { return texWidth; } set { texWidth = value; } }
        public virtual int height { get { return texHeight; } set { texHeight = value; } }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height)
        {
            texWidth = width;
            texHeight = height;
            pixels = new Color[width * height];
            name = "";
        }

        /// <summary>
        /// The format and mipmap arguments are ignored in this stub, while Unity allocates the
        /// texture in that format, with a mip chain when asked.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
        }

        /// <summary>
        /// Does nothing in this stub, while Unity uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }

        // Copies the screen's pixels: nothing is rendered here, so the region reads as black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < texHeight; y++)
                for (int x = 0; x < (int)source.width && destX + x < texWidth; x++)
                    pixels[(destY + y) * texWidth + destX + x] = Color.black;
        }

        // A real PNG of the texture's pixels (RGBA, 8 bits).
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = texHeight - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < texWidth; x++)
                {
                    Color c = pixels[y * texWidth + x];
                    foreach (float v in new float[] { c.r, c.g, c.b, c.a })
                        raw.WriteByte((byte)Mathf.RoundToInt(Mathf.Clamp01(v) * 255f));
                }
            }
            MemoryStream zipped = new MemoryStream();
            using (ZLibStream z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
                raw.WriteTo(z);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteInt(header, 0, texWidth);
            WriteInt(header, 4, texHeight);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", zipped.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteInt(byte[] buffer, int at, int value)
        {
            buffer[at] = (byte)(value >> 24);
            buffer[at + 1] = (byte)(value >> 16);
            buffer[at + 2] = (byte)(value >> 8);
            buffer[at + 3] = (byte)value;
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, data.Length);
            for (int i = 0; i < 4; i++)
                head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public bool isPowerOfTwo;

        /// <summary>
        /// The depth argument is ignored in this stub, and Create below only reports success, while
        /// Unity allocates the render target.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            texWidth = width;
            texHeight = height;
            name = "";
        }

        public bool Create() { return true; }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Settable in this stub, while Unity's AudioClip.length is read-only and comes from the
        /// audio data.
        /// </summary>
        public float length { get; set; }
    }

    public class AudioSource : Behaviour, IFrameDriven
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float pan;
        private bool playing;
        private float position;
        private List<float> oneShots = new List<float>();

        public bool isPlaying { get { return playing || oneShots.Count > 0; } }

        internal override void CloneReset()
        {
            playing = false;
            position = 0f;
            oneShots = new List<float>();
        }

        private void Awake()
        {
            if (playOnAwake && clip != null)
                Play();
        }

        public void Play()
        {
            if (clip == null)
                return;
            playing = true;
            position = 0f;
        }

        /// <summary>
        /// The volume scale is ignored in this stub, while Unity plays the clip at the source
        /// volume times that scale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
                oneShots.Add(clip.length);
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
            oneShots.Clear();
        }

        public void Pause()
        {
            playing = false;
        }

        void IFrameDriven.Tick(float deltaTime)
        {
            if (!enabled)
                return;
            for (int i = oneShots.Count - 1; i >= 0; i--)
            {
                oneShots[i] -= deltaTime;
                if (oneShots[i] <= 0f)
                    oneShots.RemoveAt(i);
            }
            if (!playing || clip == null)
                return;
            position += deltaTime;
            if (position >= clip.length)
            {
                if (loop && clip.length > 0f)
                    position %= clip.length;
                else
                {
                    playing = false;
                    position = 0f;
                }
            }
        }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class AnimationClip : Object
    {
        internal float length = 1f;
        internal WrapMode wrapMode;
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal bool enabled;
        public float speed = 1f;
        public float time;
        internal WrapMode wrapMode;

        public string name { get { return clip.name; } }
        public float length { get { return clip.length; } }
    }

    // Clips are the host's (Host.AddClip); a playing state runs for its length, looping by its wrap mode.
    public class Animation : Behaviour, IFrameDriven, System.Collections.IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;

        internal override void CloneReset()
        {
            states = states.ConvertAll(s => new AnimationState { clip = s.clip, speed = s.speed, wrapMode = s.wrapMode });
        }

        private void Awake()
        {
            if (playAutomatically && clip != null)
                Play();
        }

        public AnimationState this[string name]
        {
            get { return states.Find(s => s.clip.name == name); }
        }

        internal void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            states.RemoveAll(s => s.clip.name == newName);
            states.Add(new AnimationState { clip = clip, wrapMode = clip.wrapMode });
            if (this.clip == null)
                this.clip = clip;
        }

        public bool isPlaying { get { return states.Exists(s => s.enabled); } }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
                return false;
            foreach (AnimationState other in states)
                if (other != s)
                    other.enabled = false;
            if (!s.enabled)
                s.time = s.speed < 0f ? s.length : 0f;
            s.enabled = true;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public void Rewind()
        {
            foreach (AnimationState s in states)
                s.time = 0f;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }

        void IFrameDriven.Tick(float deltaTime)
        {
            if (!enabled)
                return;
            foreach (AnimationState s in states)
            {
                if (!s.enabled)
                    continue;
                s.time += deltaTime * s.speed;
                WrapMode mode = s.wrapMode;
                bool past = s.speed >= 0f ? s.time >= s.length : s.time <= 0f;
                if (!past)
                    continue;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
                    s.time = s.length > 0f ? Mathf.Repeat(s.time, s.length) : 0f;
                else if (mode != WrapMode.ClampForever)
                {
                    s.enabled = false;
                    s.time = s.speed >= 0f ? s.length : 0f;
                }
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;

        /// <summary>
        /// Does nothing in this stub, while Unity's ParticleSystem.Play starts emission.
        /// </summary>
        public void Play() { }
    }

    public class ParticleAnimator : Component
    {
        public Color[] colorAnimation = new Color[5];
    }
}
