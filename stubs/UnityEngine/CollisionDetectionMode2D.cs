// Part of the plain stand-in for Unity's engine API: CollisionDetectionMode2D.
namespace UnityEngine
{
    public enum CollisionDetectionMode2D
    {
        Discrete = 0,
        Continuous = 1
    }
}
