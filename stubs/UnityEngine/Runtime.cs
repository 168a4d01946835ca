// Stand-in for the Unity 4 engine (the host): Time, Screen, Application, Input, Resources, Debug, QualitySettings,
// SystemInfo and the assets Resources hands out (TextAsset). Values the real engine takes from the machine are the
// host's to set (Host).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        private static float scale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Internal here, unlike Unity, where frameCount is public.
        /// </summary>
        internal static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static void Advance(float realDelta)
        {
            frameCount++;
            deltaTime = realDelta * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
            scale = 1f;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        internal static int widthValue = 1024;
        internal static int heightValue = 768;
        internal static Resolution[] available = new Resolution[]
        {
            new Resolution { width = 1024, height = 768 },
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1280, height = 1024 },
            new Resolution { width = 1366, height = 768 },
            new Resolution { width = 1920, height = 1080 },
        };
        internal static Resolution desktop = new Resolution { width = 1920, height = 1080 };

        public static int width { get { return widthValue; } }
        public static int height { get { return heightValue; } }
        public static bool fullScreen { get; set; }
        public static bool showCursor { get; set; } = true;
        public static Resolution currentResolution { get { return desktop; } }
        public static Resolution[] resolutions { get { return (Resolution[])available.Clone(); } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            widthValue = width;
            heightValue = height;
            fullScreen = fullscreen;
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8
    }

    public static class Application
    {
        internal static string loadedLevelNameValue = "";
        internal static string persistentPath = Path.Combine(Path.GetTempPath(), "HiddenObjectGame");
        internal static string dataFolder = AppContext.BaseDirectory;
        internal static bool quitCalled;

        public static string loadedLevelName { get { return loadedLevelNameValue; } }
        public static string persistentDataPath { get { return persistentPath; } }
        public static string dataPath { get { return dataFolder; } }
        /// <summary>
        /// Always WindowsPlayer here, unlike Unity, which reports the platform the game is running
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get; } = RuntimePlatform.WindowsPlayer;

        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void Quit()
        {
            // Quit only sets a flag and logs here, while in a Unity player it closes the
            // application and logs nothing.
            quitCalled = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print(message == null ? "Null" : message.ToString());
        }

        internal static void LogException(Exception exception)
        {
            Host.errors.Add(exception.ToString());
            Host.Print(exception.ToString());
        }
    }

    public static class QualitySettings
    {
        private static int level = 3;
        private static string[] names { get { return new string[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }

        public static int GetQualityLevel()
        {
            return level;
        }

        private static void SetQualityLevel(int index)
        {
            level = Mathf.Clamp(index, 0, names.Length - 1);
        }

        /// <summary>
        /// The second argument is ignored here; in Unity it decides whether expensive changes such
        /// as anti-aliasing are applied at once.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            SetQualityLevel(index);
        }
    }

    public static class SystemInfo
    {
        public static int graphicsShaderLevel { get; internal set; } = 30;
    }

    public class TextAsset : Object
    {
        internal string content;

        public string text { get { return content; } }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Func<Object>> registered = new Dictionary<string, Func<Object>>();
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); } }

        internal static void Reset()
        {
            registered.Clear();
            loaded.Clear();
        }

        // Data files ship under Assets/Resources (copied beside the build); prefabs and other assets are the host's.
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset) && asset)
                return asset;
            Func<Object> make;
            if (registered.TryGetValue(path, out make))
            {
                Engine.buildingAsset = true;
                try
                {
                    asset = make();
                }
                finally
                {
                    Engine.buildingAsset = false;
                }
            }
            else
            {
                // Only files ending in .xml are read, and only as TextAsset, unlike Unity, which
                // loads any asset type from a Resources folder, including text assets with other
                // extensions such as .txt.
                string file = Path.Combine(Folder, path + ".xml");
                if (File.Exists(file))
                    asset = new TextAsset { name = Path.GetFileName(path), content = File.ReadAllText(file) };
            }
            if (asset != null)
                loaded[path] = asset;
            return asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        /// <summary>
        /// The body is empty and nothing is returned here, unlike Unity, which unloads unreferenced
        /// assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public enum KeyCode
    {
        Return = 13, Escape = 27, Minus = 45, Equals = 61, R = 114, U = 117,
        KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        LeftWindows = 311, RightWindows = 312,
        Mouse0 = 323, Mouse1
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly List<KeyValuePair<KeyCode, bool>> queued = new List<KeyValuePair<KeyCode, bool>>();
        private static Vector3 mouse;
        private static Vector3 lastMouse;
        private static Vector3 mouseDelta;
        private static float queuedScroll;
        private static float scroll;
        internal static Vector3 mouseDownPosition;

        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Always zero here, unlike Unity on touch devices.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static bool eatKeyPressOnTextFieldFocus { get; set; } = true;

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            queued.Clear();
            mouse = lastMouse = mouseDelta = Vector3.zero;
            queuedScroll = scroll = 0f;
        }

        internal static void MoveMouse(Vector3 position)
        {
            mouse = position;
        }

        internal static void Queue(KeyCode key, bool pressed)
        {
            queued.Add(new KeyValuePair<KeyCode, bool>(key, pressed));
        }

        internal static void QueueScroll(float delta)
        {
            queuedScroll += delta;
        }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyValuePair<KeyCode, bool> change in queued)
            {
                if (change.Value && held.Add(change.Key))
                {
                    down.Add(change.Key);
                    if (change.Key == KeyCode.Mouse0)
                        mouseDownPosition = mouse;
                }
                else if (!change.Value && held.Remove(change.Key))
                    up.Add(change.Key);
            }
            queued.Clear();
            scroll = queuedScroll;
            queuedScroll = 0f;
            mouseDelta = mouse - lastMouse;
            lastMouse = mouse;
        }

        internal static KeyCode KeyNamed(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                case "enter": return KeyCode.KeypadEnter;
                case "-": return KeyCode.Minus;
            }
            // Only four key names are known here and any other name throws, while Unity accepts
            // the full set of its key names.
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyNamed(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyNamed(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        private static KeyCode ButtonKey(string buttonName)
        {
            switch (buttonName)
            {
                // Fire1 maps only to the left mouse button here, unlike Unity's default input
                // settings, which also bind it to left Ctrl.
                case "Fire1": return KeyCode.Mouse0;
            }
            throw new ArgumentException("Input Button " + buttonName + " is not setup.");
        }

        public static bool GetButton(string buttonName) { return GetKey(ButtonKey(buttonName)); }
        public static bool GetButtonDown(string buttonName) { return GetKeyDown(ButtonKey(buttonName)); }
        public static bool GetButtonUp(string buttonName) { return GetKeyUp(ButtonKey(buttonName)); }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return mouseDelta.x * 0.1f;
                case "Mouse Y": return mouseDelta.y * 0.1f;
                case "Mouse ScrollWheel": return scroll;
            }
            throw new ArgumentException("Input Axis " + axisName + " is not setup.");
        }
    }
}
