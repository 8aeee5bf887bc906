// Part of the plain stand-in for Unity's engine API: GUI, the immediate-mode GUI (a renderer: it draws nothing; focus and names are kept).
namespace UnityEngine
{
    public partial class GUI
    {
        internal static string s_FocusedControl = string.Empty;
        internal static string s_NextControlName;

        public static Color contentColor { get; set; } = Color.white;

        public static void SetNextControlName(string name) => s_NextControlName = name;

        public static string GetNameOfFocusedControl() => s_FocusedControl;

        public static void FocusControl(string name) => s_FocusedControl = name ?? string.Empty;

        public static void DrawTexture(Rect position, Texture2D image) { }

        // The name given by SetNextControlName to the control being drawn now.
        internal static string TakeControlName()
        {
            string name = s_NextControlName;
            s_NextControlName = null;
            return name;
        }

        internal static void Reset()
        {
            s_FocusedControl = string.Empty;
            s_NextControlName = null;
            contentColor = Color.white;
            GUIUtility.systemCopyBuffer = string.Empty;
            Event.current = new Event { type = EventType.Repaint };
            GUIHost.Reset();
        }
    }
}
