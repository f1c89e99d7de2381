// Stand-in for the engine's immediate-mode GUI (UnityEngine.GUI, GUILayout, skins and styles):
// every call records what it draws for the host to print, and a Button or Toggle answers true on
// the frame that a scripted press names its text (or its image's name), and a scroll view moves by
// a scripted scroll. Plain: no drawing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public static implicit operator GUIStyle(string styleName) { return GUI.skin.GetStyle(styleName); }
    }

    public class GUISkin : Object
    {
        private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUISkin(string name = "skin", int fontSize = 30)
        {
            this.name = name;
            foreach (string s in new[] { "window", "label", "button", "box", "horizontalslider", "horizontalsliderthumb", "horizontalscrollbar", "verticalscrollbar" })
                styles[s] = new GUIStyle { name = s, fontSize = fontSize };
        }

        public GUIStyle window { get { return GetStyle("window"); } }
        public GUIStyle label { get { return GetStyle("label"); } }
        public GUIStyle button { get { return GetStyle("button"); } }
        public GUIStyle box { get { return GetStyle("box"); } }

        public GUIStyle GetStyle(string styleName)
        {
            string key = styleName.ToLowerInvariant();
            if (!styles.TryGetValue(key, out GUIStyle style)) styles[key] = style = new GUIStyle { name = styleName };
            return style;
        }
    }

    public class GUIContent
    {
        public string text = string.Empty;
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUILayoutOption
    {
        internal readonly float value;
        internal GUILayoutOption(float value) { this.value = value; }
    }

    public enum EventType { Repaint }

    /// <summary>The host runs OnGUI once a frame, as the repaint.</summary>
    public class Event
    {
        /// <summary>
        /// One repaint event serves every OnGUI call, so each GUI call runs once a frame, while
        /// Unity calls OnGUI several times a frame with layout and input events and answers a
        /// Button on the mouse-up event.
        /// </summary>
        public static readonly Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public static class GUI
    {
        private static GUISkin current;
        private static readonly GUISkin builtin = new GUISkin("builtin");
        public static int depth;

        public delegate void WindowFunction(int id);

        public static GUISkin skin
        {
            get { return current ?? builtin; }
            set { current = value; }
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Host.Draw("window \"" + text + "\"");
            func(id);
            return clientRect;
        }

        /// <summary>
        /// Does nothing here, and Window returns the rect it was given, so windows never move,
        /// while in Unity dragging moves them.
        /// </summary>
        public static void DragWindow() { }

        public static void Label(Rect position, string text, GUIStyle style) { Host.DrawLabel(text, " at y " + position.y + ", font " + style.fontSize); }

        public static void Label(Rect position, Texture image, GUIStyle style) { if (image != null) Host.DrawLabel(image.name); }

        public static bool Button(Rect position, string text) { return Host.DrawButton(text); }

        public static bool Button(Rect position, string text, GUIStyle style) { return Host.DrawButton(text); }

        public static bool Button(Rect position, GUIContent content) { return Host.DrawButton(content.text); }

        /// <summary>
        /// Groups neither clip nor offset here, while Unity draws the contents relative to the
        /// group's rect and clips them to it.
        /// </summary>
        public static void BeginGroup(Rect position, string text, GUIStyle style) { }

        public static void EndGroup() { }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return Host.DrawScrollView(scrollPosition, viewRect.height - position.height); }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return Host.DrawScrollView(scrollPosition, viewRect.height - position.height); }

        public static void EndScrollView() { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(width); }

        public static GUILayoutOption Height(float height) { return new GUILayoutOption(height); }

        public static void BeginArea(Rect screenRect) { }

        public static void EndArea() { }

        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }

        public static void EndHorizontal() { }

        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }

        public static void EndVertical() { }

        public static void FlexibleSpace() { }

        /// <summary>
        /// No content height is known here, so the scroll position is held only at zero and can
        /// move down without limit, while Unity stops at the content's end.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return Host.DrawScrollView(scrollPosition, float.MaxValue); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return Host.DrawScrollView(scrollPosition, float.MaxValue); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options) { return Host.DrawScrollView(scrollPosition, float.MaxValue); }

        public static void EndScrollView() { }

        public static bool Button(string text, params GUILayoutOption[] options) { return Host.DrawButton(text); }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return Host.DrawButton(text); }

        public static bool Toggle(bool value, Texture image, GUIStyle style, params GUILayoutOption[] options) { return Host.DrawToggle(value, image?.name ?? string.Empty); }

        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return Host.DrawToggle(value, text); }

        public static void Label(string text, params GUILayoutOption[] options) { Host.DrawLabel(text); }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Host.DrawLabel(text, " font " + style.fontSize); }

        public static float HorizontalSlider(float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb, params GUILayoutOption[] options)
        {
            return Host.DrawSlider("slider", value, leftValue, rightValue);
        }

        public static float HorizontalScrollbar(float value, float size, float leftValue, float rightValue, GUIStyle style, params GUILayoutOption[] options)
        {
            return Host.DrawSlider("horizontal scrollbar", value, leftValue, rightValue);
        }

        public static float VerticalScrollbar(float value, float size, float topValue, float bottomValue, params GUILayoutOption[] options)
        {
            return Host.DrawSlider("vertical scrollbar", value, topValue, bottomValue);
        }
    }
}
