// Part of the plain stand-in for Unity's engine API: Collider2D (base of the 2D colliders; no solver).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        // The world-space box around the collider's shape (z has no depth).
        public Bounds bounds
        {
            get
            {
                Vector2 half = LocalSize() * 0.5f;
                var result = new Bounds(transform.TransformPoint(-half), Vector3.zero);
                result.Encapsulate(transform.TransformPoint(half));
                result.Encapsulate(transform.TransformPoint(new Vector2(-half.x, half.y)));
                result.Encapsulate(transform.TransformPoint(new Vector2(half.x, -half.y)));
                return result;
            }
        }

        internal virtual Vector2 LocalSize() => Vector2.zero;
    }
}
