// Part of the plain stand-in for Unity's engine API: ContactPoint2D (one contact between two 2D colliders).
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float separation { get; internal set; }
        // The incoming collider, and the one the contacts were asked for.
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
    }
}
