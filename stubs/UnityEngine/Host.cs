// THE HOST'S SIDE - not Unity API. In the real game the Unity player does this: it holds the scenes and prefabs,
// runs the frames and turns the player's mouse, keys and typing into input. Here a run or a test does it through
// this one class: register scenes and prefabs, run frames, click objects and GUI buttons, press keys, type text,
// read what the GUI drew, and choose the folders the game reads and writes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<string> errors = new List<string>();

        // Seconds of game time one frame takes.
        private static float FrameTime = 1f / 30f;

        // Whether Debug.Log lines go to the console.
        public static bool Echo = true;

        // Exceptions the scripts logged since the last Reset.
        public static IList<string> Errors { get { return errors; } }

        internal static void Print(string line)
        {
            if (Echo)
                Console.WriteLine(line);
        }

        // A fresh engine: no objects, scenes, prefabs or input; the game writes its files under persistentDataPath.
        public static void Reset(string persistentDataPath)
        {
            Engine.Reset();
            Resources.Reset();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            errors.Clear();
            Application.quitCalled = false;
            Application.loadedLevelNameValue = "";
            Application.persistentPath = persistentDataPath;
            Directory.CreateDirectory(persistentDataPath);
            Screen.SetResolution(1024, 768, false);
            SystemInfo.graphicsShaderLevel = 30;
        }

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        // A prefab for Resources.Load(path): built once, on first load, as an asset outside the scene.
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            Resources.registered[path] = () => build();
        }

        public static void RegisterAsset(string path, Func<Object> make)
        {
            Resources.registered[path] = make;
        }

        public static void SetScreen(int width, int height, int shaderLevel)
        {
            Screen.SetResolution(width, height, Screen.fullScreen);
            SystemInfo.graphicsShaderLevel = shaderLevel;
        }

        public static bool QuitCalled { get { return Application.quitCalled; } }

        // Loads a scene now, as the player does with the first scene.
        public static void LoadScene(string name)
        {
            Engine.LoadLevelNow(name);
        }

        /// <summary>
        /// Every frame advances game time by the same FrameTime, 1/30 s. The Unity player's frame
        /// times vary.
        /// </summary>
        public static void Frame()
        {
            Engine.Tick(FrameTime);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        public static void Seconds(float seconds)
        {
            Frames(Mathf.CeilToInt(seconds / FrameTime));
        }

        // Runs frames until the condition holds; false if it still does not after maxFrames.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                    return true;
                Frame();
            }
            return condition();
        }

        // Mouse positions are screen pixels from the bottom left, as Input.mousePosition.
        public static void MoveMouse(Vector2 position)
        {
            Input.MoveMouse(new Vector3(position.x, position.y, 0f));
        }

        public static void MouseButton(int button, bool pressed)
        {
            Input.Queue(KeyCode.Mouse0 + button, pressed);
        }

        // Press in one frame, release in the next.
        public static void Click(Vector2 position)
        {
            MoveMouse(position);
            MouseButton(0, true);
            Frame();
            MouseButton(0, false);
            Frame();
        }

        public static void Drag(Vector2 from, Vector2 to, int steps)
        {
            MoveMouse(from);
            MouseButton(0, true);
            Frame();
            for (int i = 1; i <= steps; i++)
            {
                MoveMouse(Vector2.Lerp(from, to, (float)i / steps));
                Frame();
            }
            MouseButton(0, false);
            Frame();
        }

        // Where the main camera shows the object (its collider's centre, else its position).
        public static Vector2 ScreenPointOf(GameObject go)
        {
            Collider c = go.GetComponent<Collider>();
            return Camera.main.WorldToScreenPoint(c != null ? c.bounds.center : go.transform.position);
        }

        public static void ClickObject(GameObject go)
        {
            Click(ScreenPointOf(go));
        }

        public static void DragObject(GameObject go, Vector3 worldTarget, int steps)
        {
            Drag(ScreenPointOf(go), Camera.main.WorldToScreenPoint(worldTarget), steps);
        }

        // Clicks the GUI button the last OnGUI pass drew with this text; false if none was drawn.
        public static bool ClickButton(string label)
        {
            GuiItem item = FindGui(label);
            if (item == null || item.kind != "Button")
                return false;
            ClickGui(item.screenRect);
            return true;
        }

        // Clicks the middle of a rectangle in GUI screen space (pixels from the top left).
        private static void ClickGui(Rect screenRect)
        {
            Click(new Vector2(screenRect.center.x, Screen.height - screenRect.center.y));
        }

        public static GuiItem FindGui(string text)
        {
            return GUI.lastPass.Find(i => i.text == text);
        }

        public static List<string> Labels
        {
            get { return GUI.lastPass.FindAll(i => !string.IsNullOrEmpty(i.text)).ConvertAll(i => i.text); }
        }

        public static void KeyDown(KeyCode key)
        {
            Input.Queue(key, true);
        }

        public static void KeyUp(KeyCode key)
        {
            Input.Queue(key, false);
        }

        // Down in one frame, up in the next; names as Input.GetKey takes them ("escape", "return", "-", ...).
        public static void PressKey(KeyCode key)
        {
            KeyDown(key);
            Frame();
            KeyUp(key);
            Frame();
        }

        public static void PressKey(string name)
        {
            PressKey(Input.KeyNamed(name));
        }

        public static void Scroll(float delta)
        {
            Input.QueueScroll(delta);
            Frame();
        }

        // Typed characters go to the text field that has keyboard focus, one a frame as a player types ('\b' erases).
        public static void Type(string text)
        {
            foreach (char ch in text)
            {
                GUI.typed += ch;
                Frame();
            }
        }

        // An animation event or a message the engine would send: calls the method on the object's scripts.
        public static void SendMessage(GameObject go, string method, object value)
        {
            go.SendMessage(method, value);
        }

        // Gives the object's Animation a clip of that name and length (clips are engine assets).
        public static AnimationClip AddClip(GameObject go, string name, float length, WrapMode wrapMode)
        {
            Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
            AnimationClip clip = new AnimationClip { length = length, wrapMode = wrapMode };
            animation.AddClip(clip, name);
            return clip;
        }
    }
}
