// Stand-in for Unity's UnityEngine immediate-mode GUI (engine runtime): GUI, GUILayout, GUIStyle, GUISkin; nothing is drawn and no control is ever clicked.
namespace UnityEngine
{
    public class RectOffset
    {
        public int left { get; set; }

        public int right { get; set; }

        public int top { get; set; }

        public int bottom { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            name = "";
        }

        public GUIStyle(string styleName)
        {
            name = styleName ?? "";
        }

        public string name { get; set; }

        public RectOffset border { get; set; } = new RectOffset();

        public RectOffset margin { get; set; } = new RectOffset();

        public RectOffset padding { get; set; } = new RectOffset();
    }

    public sealed class GUISkin : ScriptableObject
    {
    }

    /// <summary>Controls draw nothing headless: buttons are never pressed, toggles and fields return what they were given.</summary>
    public class GUI
    {
        public static void Box(Rect position, string text)
        {
        }

        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            return value;
        }

        public static string TextField(Rect position, string text)
        {
            return text;
        }
    }

    public class GUILayout
    {
        public static void Label(string text)
        {
        }

        public static bool Button(string text)
        {
            return false;
        }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
