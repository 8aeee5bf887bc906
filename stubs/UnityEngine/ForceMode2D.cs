// Part of the plain stand-in for Unity's engine API: ForceMode2D.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }
}
