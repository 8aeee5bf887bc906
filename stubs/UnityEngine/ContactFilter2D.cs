// Part of the plain stand-in for Unity's engine API: ContactFilter2D (a serialized filter for 2D queries).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct ContactFilter2D
    {
        public bool useTriggers;
        public bool useLayerMask;
        public bool useDepth;
        public LayerMask layerMask;
        public float minDepth;
        public float maxDepth;

        // True when the filter leaves the collider out.
        internal bool IsFiltering(Collider2D collider)
        {
            float z = collider.transform.position.z;
            return (!useTriggers && collider.isTrigger)
                || (useLayerMask && (layerMask.value & (1 << collider.gameObject.layer)) == 0)
                || (useDepth && (z < minDepth || z > maxDepth));
        }
    }
}
