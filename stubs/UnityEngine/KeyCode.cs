// Part of the plain stand-in for Unity's engine API: KeyCode.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        UpArrow = 273,
        DownArrow = 274
    }
}
