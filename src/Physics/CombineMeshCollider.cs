/*
 * Merges the meshes of all mesh colliders under this object into one new MeshCollider on the
 * object itself, once, during Awake. Each source mesh is placed with a matrix relative to this
 * object, the originals are disabled, and the generated mesh belongs to this component.
 */
using elbeRo.General;
using UnityEngine;

namespace elbeRo.Physics
{
    [AddComponentMenu("elbeRo/Physics/CombineMeshCollider")]
    public class CombineMeshCollider : CachedMonoBehaviour
    {
        public bool smoothSphereCollisions = false;

        private Mesh mesh;

        protected override void Awake()
        {
            base.Awake();
            Combine();
        }

        /// <summary>
        /// A Mesh created at runtime is not freed with its GameObject, so it is destroyed here.
        /// </summary>
        protected void OnDestroy()
        {
            if (mesh)
            {
                Destroy(mesh);
            }
        }

        private void Combine()
        {
            // Gathered before the new collider is added, so the new one is not part of its own
            // input; a MeshCollider already on this object is included.
            MeshCollider[] meshColliders = GetComponentsInChildren<MeshCollider>();

            // Add a mesh collider to the game object
            MeshCollider meshCollider = gameObject.AddComponent<MeshCollider>();

            // Create a new combined instance
            CombineInstance[] combine = new CombineInstance[meshColliders.Length];

            for (int i = 0, length = meshColliders.Length; i < length; i++)
            {
                Transform t = meshColliders[i].transform;
                // The collider's own and each ancestor's local transform is multiplied on the left,
                // stopping below this object, so a collider on this object itself stays in place.
                // Example: a child at local (1,0,0) under a parent at local (0,2,0), no rotation or
                // scale, lands at (1,2,0).
                Matrix4x4 m = Matrix4x4.identity;
                while (t != null && t != cachedTransform)
                {
                    m = Matrix4x4.TRS(t.localPosition, t.localRotation, t.localScale) * m;
                    t = t.parent;
                }

                combine[i].transform = m;
                combine[i].mesh = meshColliders[i].sharedMesh;

                // Overwritten on every pass, so the last collider's material is the one kept.
                meshCollider.sharedMaterial = meshColliders[i].sharedMaterial;
                meshColliders[i].enabled = false;
            }

            // Destroy the current mesh
            if (mesh)
            {
                Destroy(mesh);
            }

            // Create a new mesh from the combined mesh
            mesh = new Mesh();
            mesh.CombineMeshes(combine, true, true);

            // Set the mesh collider's mesh to the combined mesh
            meshCollider.sharedMesh = mesh;
            meshCollider.smoothSphereCollisions = smoothSphereCollisions;

            // Disable and enable the collider to trigger OnTriggerEnter on any intersecting objects
            meshCollider.enabled = false;
            meshCollider.enabled = true;
        }

    }
}
