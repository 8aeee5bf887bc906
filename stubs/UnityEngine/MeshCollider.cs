// Part of the plain stand-in for Unity's engine API: MeshCollider.
namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool smoothSphereCollisions { get; set; }

        internal override Bounds LocalBounds() => sharedMesh ? sharedMesh.bounds : base.LocalBounds();
    }
}
