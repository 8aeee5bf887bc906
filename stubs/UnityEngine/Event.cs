// Part of the plain stand-in for Unity's engine API: Event (the GUI event being handled; the host's part sets Event.current).
using System;

namespace UnityEngine
{
    public partial class Event
    {
        public static Event current { get; set; } = new Event { type = EventType.Repaint };

        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }

        // A key-down event for a key name such as "return".
        public static Event KeyboardEvent(string key)
        {
            return new Event { type = EventType.KeyDown, keyCode = (KeyCode)Enum.Parse(typeof(KeyCode), key, true) };
        }
    }
}
