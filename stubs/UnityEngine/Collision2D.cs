// Part of the plain stand-in for Unity's engine API: Collision2D (what a 2D collision message carries; the host's part makes it).
namespace UnityEngine
{
    public class Collision2D
    {
        public Collision2D() { }

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider ? collider.gameObject : null;
    }
}
