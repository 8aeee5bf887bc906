/*
 * Raises C# events for 3D collision enter, exit and stay, only for objects that pass a
 * layer-or-tag filter set in the inspector. Each handler checks for subscribers first, so the
 * filter runs only when someone listens.
 */
using elbeRo.Attributes;
using elbeRo.General;
using elbeRo.Utilities;
using UnityEngine;

namespace elbeRo.Physics
{
    [AddComponentMenu("elbeRo/Physics/CollisionDelegate")]
    public class CollisionDelegate : CachedMonoBehaviour
    {
        public delegate void CollisionDel(Collision collision);

        public event CollisionDel CollisionEnter;
        public event CollisionDel CollisionExit;
        public event CollisionDel CollisionStay;

        [SerializeField, Tag]
        public string targetTag = string.Empty;

        /// <summary>
        /// A mask value of 0 turns the layer test off and an empty tag turns the tag test off;
        /// passing either test is enough, and with both off nothing is forwarded.
        /// </summary>
        [SerializeField]
        public LayerMask targetLayerMask = -1;

        private void OnCollisionEnter(Collision collison)
        {
            if (CollisionEnter != null)
            {
                // Example: mask 0 with targetTag set forwards only collisions with objects
                // carrying that tag.
                if ((targetLayerMask.value != 0 && LayerMaskUtility.ContainsLayer(targetLayerMask, collison.gameObject.layer)) ||
                    (!string.IsNullOrEmpty(targetTag) && collison.gameObject.CompareTag(targetTag)))
                {
                    CollisionEnter(collison);
                }
            }
        }

        private void OnCollisionExit(Collision collison)
        {
            if (CollisionExit != null)
            {
                if ((targetLayerMask.value != 0 && LayerMaskUtility.ContainsLayer(targetLayerMask, collison.gameObject.layer)) ||
                    (!string.IsNullOrEmpty(targetTag) && collison.gameObject.CompareTag(targetTag)))
                {
                    CollisionExit(collison);
                }
            }
        }

        private void OnCollisionStay(Collision collison)
        {
            if (CollisionStay != null)
            {
                if ((targetLayerMask.value != 0 && LayerMaskUtility.ContainsLayer(targetLayerMask, collison.gameObject.layer)) ||
                    (!string.IsNullOrEmpty(targetTag) && collison.gameObject.CompareTag(targetTag)))
                {
                    CollisionStay(collison);
                }
            }
        }

    }
}
