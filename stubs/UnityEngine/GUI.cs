// Stand-in for the Unity 4 engine (the host): the immediate-mode GUI. Nothing is drawn; each OnGUI pass records what
// it would draw (kind, text, screen rectangle after GUI.matrix and groups) for the host to read and click. A button
// answers true in the pass of the frame the left mouse button is released inside it, having been pressed there.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAlignment { Left, Center, Right }

    public class Font : Object
    {
        public Material material = new Material(new Shader { name = "GUI/Text Shader" });
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public string tooltip = "";

        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = "";
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public bool richText = true;
        public float fixedWidth;
        public float fixedHeight;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState focused = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState();
        public GUIStyleState onHover = new GUIStyleState();
        public GUIStyleState onActive = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            normal = other.normal;
            hover = other.hover;
            active = other.active;
            focused = other.focused;
            onNormal = other.onNormal;
            onHover = other.onHover;
            onActive = other.onActive;
        }

        public static implicit operator GUIStyle(string name)
        {
            return GUI.skin.GetStyle(name);
        }

        public Vector2 CalcSize(GUIContent content)
        {
            int size = fontSize > 0 ? fontSize : 13;
            return new Vector2(content.text.Length * size * 0.5f, size * 1.2f);
        }
    }

    public class GUISkin : ScriptableObject
    {
        private Font skinFont;
        private GUIStyle[] styles = new GUIStyle[0];
        private readonly GUIStyle[] builtIn = new GUIStyle[]
        {
            new GUIStyle { name = "label", wordWrap = true }, new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter },
            new GUIStyle { name = "textfield" }, new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter },
            new GUIStyle { name = "toggle" }, new GUIStyle { name = "window" },
            new GUIStyle { name = "horizontalslider" }, new GUIStyle { name = "horizontalsliderthumb" },
        };

        public Font font { get { return skinFont; } }
        public GUIStyle label { get { return builtIn[0]; } }
        public GUIStyle button { get { return builtIn[1]; } }
        public GUIStyle textField { get { return builtIn[2]; } }
        public GUIStyle box { get { return builtIn[3]; } }
        public GUIStyle toggle { get { return builtIn[4]; } }
        public GUIStyle window { get { return builtIn[5]; } }
        public GUIStyle horizontalSlider { get { return builtIn[6]; } }
        public GUIStyle horizontalSliderThumb { get { return builtIn[7]; } }

        public GUIStyle[] customStyles
        {
            get { return styles; }
        }

        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle style = FindStyle(styleName);
            if (style == null)
                Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
            return style ?? new GUIStyle();
        }

        public GUIStyle FindStyle(string styleName)
        {
            foreach (GUIStyle s in builtIn)
                if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase))
                    return s;
            foreach (GUIStyle s in styles)
                if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase))
                    return s;
            return null;
        }
    }

    // What one OnGUI pass drew: for the host to read and click.
    public sealed class GuiItem
    {
        public string kind;
        public string text;
        public Texture image;
        public Rect screenRect;
        public string controlName;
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
        public static Color backgroundColor = Color.white;
        public static Color contentColor = Color.white;
        public static int depth;
        public static bool enabled = true;
        public static bool changed;
        public static string tooltip = "";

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
            color = backgroundColor = contentColor = Color.white;
            enabled = true;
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

        private static GuiItem Record(string kind, Rect position, string text, Texture image)
        {
            GuiItem item = new GuiItem { kind = kind, text = text, image = image, screenRect = ToScreen(position), controlName = nextControlName };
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
            return enabled && Input.GetMouseButtonUp(0) && screenRect.Contains(GuiMouse(Input.mousePosition))
                && screenRect.Contains(GuiMouse(Input.mouseDownPosition));
        }

        public static void Label(Rect position, string text) { Record("Label", position, text, null); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null); }
        public static void Label(Rect position, Texture image) { Record("Label", position, null, image); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Record("Label", position, null, image); }
        public static void Label(Rect position, GUIContent content) { Record("Label", position, content.text, content.image); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("Label", position, content.text, content.image); }

        public static void Box(Rect position, string text) { Record("Box", position, text, null); }
        public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, null); }
        public static void Box(Rect position, Texture image) { Record("Box", position, null, image); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("Box", position, content.text, content.image); }

        public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null, image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record("Texture", position, null, image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Record("Texture", position, null, image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record("Texture", position, null, image); }

        private static bool Button(Rect position, string text, Texture image)
        {
            return Clicked(Record("Button", position, text, image).screenRect);
        }

        public static bool Button(Rect position, string text) { return Button(position, text, (Texture)null); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text, (Texture)null); }
        public static bool Button(Rect position, Texture image) { return Button(position, null, image); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, null, image); }
        public static bool Button(Rect position, GUIContent content) { return Button(position, content.text, content.image); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Button(position, content.text, content.image); }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return Clicked(Record("Toggle", position, text, null).screenRect) ? !value : value;
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, text); }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect r = Record("Slider", position, value.ToString(), null).screenRect;
            if (enabled && Input.GetMouseButton(0) && r.Contains(GuiMouse(Input.mouseDownPosition)))
                value = leftValue + Mathf.Clamp01((GuiMouse(Input.mousePosition).x - r.x) / r.width) * (rightValue - leftValue);
            return value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            return HorizontalSlider(position, value, leftValue, rightValue);
        }

        public static string TextField(Rect position, string text) { return TextField(position, text, -1); }
        public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text, -1); }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return TextField(position, text, maxLength); }

        // Keyboard focus goes to a field by a click inside it or by FocusControl; typed characters go to the focused field.
        public static string TextField(Rect position, string text, int maxLength)
        {
            GuiItem item = Record("TextField", position, text, null);
            if (enabled && Input.GetMouseButtonDown(0))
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
                changed = true;
                item.text = text;
            }
            return text;
        }

        public static void BeginGroup(Rect position)
        {
            Vector2 offset = groups.Count > 0 ? groups.Peek() : Vector2.zero;
            groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));
        }

        public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position); }
        public static void BeginGroup(Rect position, string text) { BeginGroup(position); }
        public static void BeginGroup(Rect position, Texture image) { BeginGroup(position); }

        public static void EndGroup()
        {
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

    public class GUIElement : Behaviour
    {
        public bool HitTest(Vector3 screenPosition)
        {
            return false;
        }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = Color.grey;
        public Rect pixelInset;
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Material material;
        public Color color = Color.white;
        public int fontSize;
    }
}
