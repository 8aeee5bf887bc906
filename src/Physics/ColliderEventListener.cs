/*
 * Forwards Unity's 3D collision and trigger messages to handlers assigned to six public delegate
 * fields, but only while the listener is on. On means this listener's own interactable flag and a
 * cached group flag are both true. The group flag is rebuilt only when the parent changes, by
 * checking every listener of this type from this transform up to the root. Get returns an existing
 * listener or adds one, and OnReturnedToPool clears the handlers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace elbeRo.Physics
{
    [AddComponentMenu("elbeRo/Physics/Physics: Collider Event Listener")]
    public sealed class ColliderEventListener : General.CachedMonoBehaviour
    {
        /// <summary>
        /// Public fields, not events, so any caller can overwrite or clear another's subscription;
        /// null means the message is skipped.
        /// </summary>
        public CollisionDelegate onCollisionEnter = null;
        public CollisionDelegate onCollisionStay = null;
        public CollisionDelegate onCollisionExit = null;
        
        public ColliderDelegate onTriggerEnter = null;
        public ColliderDelegate onTriggerStay = null;
        public ColliderDelegate onTriggerExit = null;

        [SerializeField]
        [Tooltip("Can the Selectable be interacted with?")]
        private bool interactable = true;
        /// <summary>
        /// Setting this does not recompute groupsAllowInteraction anywhere; only a parent change
        /// does.
        /// </summary>
        public bool Interactable
        {
            get { return interactable; }
            set { interactable = value; }
        }

        /// <summary>
        /// Starts true, so before any parent change only the own flag decides.
        /// </summary>
        private bool groupsAllowInteraction = true;
        /// <summary>
        /// Buffer reused by GetComponents on each transform so the walk allocates no new list.
        /// </summary>
        private readonly List<ColliderEventListener> eventListenerCache = new List<ColliderEventListener>();

        private void OnTransformParentChanged()
        {
            // One listener with interactable off anywhere on this transform or an ancestor makes
            // the result false. The break exits only the inner loop, and the outer loop still
            // reaches the root.
            bool shouldBeActive = true;
            Transform t = transform;
            while (t != null)
            {
                t.GetComponents<ColliderEventListener>(eventListenerCache);
                for (int i = 0; i < eventListenerCache.Count; i++)
                {
                    if (!eventListenerCache[i].interactable)
                    {
                        shouldBeActive = false;
                        break;
                    }
                }
                t = t.parent;
            }
            if (shouldBeActive != groupsAllowInteraction)
            {
                groupsAllowInteraction = shouldBeActive;
            }
        }

        /// <summary>
        /// The handlers below all call this first, so either flag being false silences every
        /// message.
        /// </summary>
        public bool IsInteractable()
        {
            return groupsAllowInteraction && interactable;
        }
        
        void OnCollisionEnter(Collision collision)
        {
            if(IsInteractable() && onCollisionEnter != null)
                onCollisionEnter(collision);
        }

        void OnCollisionStay(Collision collision)
        {
            if (IsInteractable() && onCollisionStay != null)
                onCollisionStay(collision);
        }

        void OnCollisionExit(Collision collision)
        {
            if (IsInteractable() && onCollisionExit != null)
                onCollisionExit(collision);
        }

        void OnTriggerEnter(Collider other)
        {
            if (IsInteractable() && onTriggerEnter != null)
                onTriggerEnter(other);
        }
        
        void OnTriggerStay(Collider other)
        {
            if (IsInteractable() && onTriggerStay != null)
                onTriggerStay(other);
        }

        void OnTriggerExit(Collider other)
        {
            if (IsInteractable() && onTriggerExit != null)
                onTriggerExit(other);
        }

        /// <summary>
        /// Reuses the first listener on go, adding a new one only when none is found.
        /// </summary>
        public static ColliderEventListener Get(GameObject go)
        {
            ColliderEventListener listener = go.GetComponent<ColliderEventListener>();
            if (listener == null) listener = go.AddComponent<ColliderEventListener>();
            return listener;
        }

        /// <summary>
        /// Clears every handler so an instance taken for reuse starts with no subscribers.
        /// </summary>
        private void OnReturnedToPool()
        {
            onCollisionEnter = null;
            onCollisionStay = null;
            onCollisionExit = null;
            onTriggerEnter = null;
            onTriggerStay = null;
            onTriggerExit = null;
        }

        public delegate void ColliderDelegate(Collider otherCollider);
        public delegate void CollisionDelegate(Collision collision);
    }
}
