// Part of the plain stand-in for Unity's engine API: ColliderDistance2D (the nearest points of two 2D colliders).
namespace UnityEngine
{
    public struct ColliderDistance2D
    {
        public Vector2 pointA { get; set; }
        public Vector2 pointB { get; set; }
        // From pointA towards pointB when apart; negative distance when overlapped.
        public Vector2 normal { get; internal set; }
        public float distance { get; set; }
        public bool isOverlapped => distance < 0f;
        public bool isValid { get; set; }
    }
}
