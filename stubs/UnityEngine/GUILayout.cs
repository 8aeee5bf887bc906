// Part of the plain stand-in for Unity's engine API: GUILayout (a renderer: controls answer what the host's part gives them, see GUIHost).
namespace UnityEngine
{
    public partial class GUILayout
    {
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void FlexibleSpace() { }

        /// <summary>
        /// Gives back the given position unchanged, unlike Unity, which returns the position after
        /// the user has scrolled.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) => scrollPosition;

        public static void EndScrollView() { }

        public static void Label(string text, params GUILayoutOption[] options) => Label(text, null, options);

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.TakeControlName();
            GUIHost.s_LastLabel = text;
        }

        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.TakeControlName();

        public static bool Button(string text, params GUILayoutOption[] options) => Button(text, null, options);

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.TakeControlName();
            return GUIHost.TakeClick(text);
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => Toggle(value, text, null, options);

        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.TakeControlName();
            return GUIHost.TakeClick(text) ? !value : value;
        }

        public static string TextField(string text, params GUILayoutOption[] options) => TextField(text, null, options);

        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUIHost.TakeText(GUI.TakeControlName() ?? GUIHost.s_LastLabel, text);
        }

        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options)
        {
            GUI.TakeControlName();
            for (int i = 0; i < texts.Length; i++)
            {
                if (GUIHost.TakeClick(texts[i])) return i;
            }
            return selected;
        }

        /// <summary>
        /// Width, Height and the two expand options ignore their argument and return an empty
        /// option here, whereas Unity's option carries the value.
        /// </summary>
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
    }
}
