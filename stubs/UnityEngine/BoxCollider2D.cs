// Part of the plain stand-in for Unity's engine API: BoxCollider2D (minimal).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Vector2 LocalSize() => size;
    }
}
