// Part of the plain stand-in for Unity's engine API: Input, the device stand-in's keys, buttons, axes, mouse,
// accelerometer and touches. The host's part sets their state between frames (SetKey, SetButton, SetAxis,
// SetMouseButton and the setters); a press or release shows in the Down/Up queries during the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Held names, and the frame in which each was last pressed and released.
        sealed class Presses
        {
            readonly HashSet<string> m_Held = new HashSet<string>();
            readonly Dictionary<string, int> m_DownFrame = new Dictionary<string, int>();
            readonly Dictionary<string, int> m_UpFrame = new Dictionary<string, int>();

            public void Set(string name, bool down)
            {
                if (down ? m_Held.Add(name) : m_Held.Remove(name)) (down ? m_DownFrame : m_UpFrame)[name] = Time.frameCount + 1;
            }

            public bool Held(string name) => !IsReset && m_Held.Contains(name);
            public bool Down(string name) => !IsReset && m_DownFrame.TryGetValue(name, out int frame) && frame == Time.frameCount;
            public bool Up(string name) => !IsReset && m_UpFrame.TryGetValue(name, out int frame) && frame == Time.frameCount;
            public bool Any => !IsReset && m_Held.Count > 0;
            public bool AnyDown => !IsReset && m_DownFrame.ContainsValue(Time.frameCount);

            public void Clear()
            {
                m_Held.Clear();
                m_DownFrame.Clear();
                m_UpFrame.Clear();
            }
        }

        static readonly Presses s_Keys = new Presses();
        static readonly Presses s_Buttons = new Presses();
        static readonly Presses s_MouseButtons = new Presses();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Touch[] s_Touches = new Touch[0];
        static int s_ResetFrame = -1;

        // ResetInputAxes zeroes the axes and releases the keys and buttons for the rest of the frame.
        static bool IsReset => s_ResetFrame == Time.frameCount;

        // --- The host's part ---

        public static void SetKey(string name, bool down) => s_Keys.Set(name, down);
        public static void SetButton(string name, bool down) => s_Buttons.Set(name, down);
        public static void SetMouseButton(int button, bool down) => s_MouseButtons.Set(button.ToString(), down);
        public static void SetAxis(string name, float value) => s_Axes[name] = value;

        // --- Queries ---

        public static bool GetKey(string name) => s_Keys.Held(name);
        public static bool GetKeyDown(string name) => s_Keys.Down(name);
        public static bool GetKeyUp(string name) => s_Keys.Up(name);
        public static bool GetButton(string buttonName) => s_Buttons.Held(buttonName);
        public static bool GetButtonDown(string buttonName) => s_Buttons.Down(buttonName);
        public static bool GetButtonUp(string buttonName) => s_Buttons.Up(buttonName);
        public static bool GetMouseButton(int button) => s_MouseButtons.Held(button.ToString());
        public static bool GetMouseButtonDown(int button) => s_MouseButtons.Down(button.ToString());
        public static bool GetMouseButtonUp(int button) => s_MouseButtons.Up(button.ToString());

        public static float GetAxis(string axisName) => !IsReset && s_Axes.TryGetValue(axisName, out float value) ? value : 0f;

        // Keys and mouse buttons.
        public static bool anyKey => s_Keys.Any || s_MouseButtons.Any;
        public static bool anyKeyDown => s_Keys.AnyDown || s_MouseButtons.AnyDown;

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static string inputString { get; set; } = "";
        public static Vector3 acceleration { get; set; }
        public static bool touchSupported { get; set; }

        // This frame's touches (a copy).
        public static Touch[] touches
        {
            get => (Touch[])s_Touches.Clone();
            set => s_Touches = (Touch[])value.Clone();
        }

        public static int touchCount => s_Touches.Length;

        public static Touch GetTouch(int index) => s_Touches[index];

        public static void ResetInputAxes() => s_ResetFrame = Time.frameCount;

        internal static void Reset()
        {
            s_Keys.Clear();
            s_Buttons.Clear();
            s_MouseButtons.Clear();
            s_Axes.Clear();
            s_Touches = new Touch[0];
            s_ResetFrame = -1;
            mousePosition = Vector3.zero;
            mouseScrollDelta = Vector2.zero;
            inputString = "";
            acceleration = Vector3.zero;
            touchSupported = false;
        }
    }
}
