// Part of the plain stand-in for Unity's engine API: CircleCollider2D (minimal).
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Vector2 LocalSize() => Vector2.one * (radius * 2f);
    }
}
