// Part of the plain stand-in for Unity's engine API: CapsuleDirection2D.
namespace UnityEngine
{
    public enum CapsuleDirection2D
    {
        Vertical = 0,
        Horizontal = 1
    }
}
