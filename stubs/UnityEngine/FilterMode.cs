// Part of the plain stand-in for Unity's engine API: the FilterMode enum.
namespace UnityEngine
{
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }
}
