// Stand-in for the Unity 4 engine (the host): the immediate-mode GUI. Nothing is drawn; each OnGUI pass records what
// it would draw (kind, text, screen rectangle after GUI.matrix and groups) for the host to read and click. A button
// answers true in the pass of the frame the left mouse button is released inside it, having been pressed there.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Font : Object
    {
        public Material material = new Material(new Shader { name = "GUI/Text Shader" });
    }

    public class GUIStyle
    {
        /// <summary>
        /// The constructor is internal here, so scripts cannot create a style, unlike Unity, where
        /// GUIStyle has a public parameterless constructor.
        /// </summary>
        internal GUIStyle() { }
    }

    public class GUISkin : ScriptableObject
    {
        private readonly GUIStyle[] builtIn = new GUIStyle[] { new GUIStyle() };

        public GUIStyle label { get { return builtIn[0]; } }
    }

    // What one OnGUI pass drew: for the host to read and click.
    public sealed class GuiItem
    {
        internal string kind;
        internal string text;
        public Rect screenRect;
        internal string controlName;
    }

    public static class GUI
    {
        private static GUISkin defaultSkin;
        private static GUISkin currentSkin;
        private static Matrix4x4 currentMatrix = Matrix4x4.identity;
        private static readonly Stack<Vector2> groups = new Stack<Vector2>();
        private static List<GuiItem> drawing = new List<GuiItem>();
        internal static List<GuiItem> lastPass = new List<GuiItem>();
        private static string nextControlName;
        private static string focusedName;
        private static Rect? focusedRect;
        internal static string typed = "";

        public static Color color = Color.white;

        public static GUISkin skin
        {
            get
            {
                if (currentSkin == null)
                {
                    if (defaultSkin == null)
                        defaultSkin = ScriptableObject.CreateInstance<GUISkin>();
                    return defaultSkin;
                }
                return currentSkin;
            }
            set { currentSkin = value; }
        }

        public static Matrix4x4 matrix
        {
            get { return currentMatrix; }
            set { currentMatrix = value; }
        }

        internal static void Reset()
        {
            drawing = new List<GuiItem>();
            lastPass = new List<GuiItem>();
            focusedName = null;
            focusedRect = null;
            typed = "";
        }

        internal static void BeginPass()
        {
            drawing = new List<GuiItem>();
            currentSkin = null;
            currentMatrix = Matrix4x4.identity;
            groups.Clear();
            color = Color.white;
        }

        internal static void EndPass()
        {
            lastPass = drawing;
            typed = "";
        }

        private static Rect ToScreen(Rect r)
        {
            Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            Vector3 a = currentMatrix.MultiplyPoint3x4(new Vector3(r.x + offset.x, r.y + offset.y, 0f));
            Vector3 b = currentMatrix.MultiplyPoint3x4(new Vector3(r.xMax + offset.x, r.yMax + offset.y, 0f));
            return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
        }

        private static GuiItem Record(string kind, Rect position, string text)
        {
            GuiItem item = new GuiItem { kind = kind, text = text, screenRect = ToScreen(position), controlName = nextControlName };
            nextControlName = null;
            drawing.Add(item);
            return item;
        }

        // The mouse in GUI screen space: x from the left, y from the top.
        private static Vector2 GuiMouse(Vector3 inputPosition)
        {
            return new Vector2(inputPosition.x, Screen.height - inputPosition.y);
        }

        private static bool Clicked(Rect screenRect)
        {
            return Input.GetMouseButtonUp(0) && screenRect.Contains(GuiMouse(Input.mousePosition))
                && screenRect.Contains(GuiMouse(Input.mouseDownPosition));
        }

        public static void Label(Rect position, string text) { Record("Label", position, text); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }

        public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null); }

        public static bool Button(Rect position, string text)
        {
            return Clicked(Record("Button", position, text).screenRect);
        }

        /// <summary>
        /// The style argument is dropped and only the rectangle and text are recorded, unlike
        /// Unity, which lays out and draws the field with that style.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return TextField(position, text, maxLength); }

        // Keyboard focus goes to a field by a click inside it or by FocusControl; typed characters go to the focused field.
        private static string TextField(Rect position, string text, int maxLength)
        {
            GuiItem item = Record("TextField", position, text);
            if (Input.GetMouseButtonDown(0))
            {
                if (item.screenRect.Contains(GuiMouse(Input.mousePosition)))
                {
                    focusedRect = item.screenRect;
                    focusedName = item.controlName;
                }
                else if (focusedRect.HasValue && focusedRect.Value == item.screenRect)
                {
                    focusedRect = null;
                    focusedName = null;
                }
            }
            bool focused = (item.controlName != null && item.controlName == focusedName)
                || (focusedName == null && focusedRect.HasValue && focusedRect.Value == item.screenRect);
            if (focused && typed.Length > 0)
            {
                foreach (char ch in typed)
                {
                    if (ch == '\b')
                    {
                        if (text.Length > 0)
                            text = text.Substring(0, text.Length - 1);
                    }
                    else if (maxLength < 0 || text.Length < maxLength)
                        text += ch;
                }
                typed = "";
                item.text = text;
            }
            return text;
        }

        /// <summary>
        /// A group here only shifts later rectangles by its position and clips nothing, unlike
        /// Unity, which also clips what is drawn inside to the group's rectangle.
        /// </summary>
        public static void BeginGroup(Rect position)
        {
            Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));
        }

        public static void EndGroup()
        {
            // Ending a group when none is open does nothing here, unlike Unity, which reports
            // unbalanced groups as an error.
            if (groups.Count > 0)
                groups.Pop();
        }

        public static void SetNextControlName(string name)
        {
            nextControlName = name;
        }

        public static void FocusControl(string name)
        {
            focusedName = name;
            focusedRect = null;
        }

        // A named control that is no longer drawn has no focus.
        public static string GetNameOfFocusedControl()
        {
            Predicate<GuiItem> named = i => i.controlName == focusedName;
            return focusedName != null && (drawing.Exists(named) || lastPass.Exists(named)) ? focusedName : "";
        }
    }
}
