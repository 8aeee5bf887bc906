// Part of the plain stand-in for Unity's engine API: Collision (what a 3D collision message carries; the host's part makes it).
namespace UnityEngine
{
    public class Collision
    {
        public Collision() { }

        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; internal set; }
        public GameObject gameObject => collider ? collider.gameObject : null;
    }
}
