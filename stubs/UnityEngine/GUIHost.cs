// Part of the plain stand-in for Unity's engine API: the host's part of the immediate-mode GUI (the user's clicks and typing).
using System.Collections.Generic;

namespace UnityEngine
{
    // A clicked button (or toggle, or selection-grid cell) answers true once, when next drawn with that text.
    // Typed text is what the next text field with that name gives back once; a text field's name is the one set by
    // GUI.SetNextControlName, else the text of the label drawn just before it.
    public static class GUIHost
    {
        static readonly List<string> s_Clicks = new List<string>();
        static readonly Dictionary<string, string> s_Typed = new Dictionary<string, string>();
        internal static string s_LastLabel;

        public static void Click(string text) => s_Clicks.Add(text);

        public static void Type(string controlName, string text) => s_Typed[controlName] = text;

        internal static bool TakeClick(string text) => text != null && s_Clicks.Remove(text);

        internal static string TakeText(string controlName, string text)
        {
            if (controlName != null && s_Typed.TryGetValue(controlName, out string typed))
            {
                s_Typed.Remove(controlName);
                return typed;
            }
            return text;
        }

        internal static void Reset()
        {
            s_Clicks.Clear();
            s_Typed.Clear();
            s_LastLabel = null;
        }
    }
}
