// Part of the plain stand-in for Unity's engine API: EventType.
namespace UnityEngine
{
    public enum EventType
    {
        KeyDown = 4,
        Repaint = 7
    }
}
