/*
 * Relays Unity's 2D collision and trigger messages on this GameObject to whichever handlers
 * callers assign to six public delegate fields, dropping every message while the listener is off.
 * Being on needs both this listener's own interactable flag and a cached group flag. The group
 * flag is recomputed only when the transform's parent changes, by walking from this transform up
 * to the root and checking every listener of this type found on the way. Get finds or adds the
 * listener on a GameObject, and OnReturnedToPool clears all handlers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace elbeRo.Physics
{
    [AddComponentMenu("elbeRo/Physics/Physics: Collider2D Event Listener")]
    public sealed class Collider2DEventListener : General.CachedMonoBehaviour
    {
        /// <summary>
        /// These are plain public fields rather than events, so any caller may assign, combine or
        /// clear them; a null field means that message is ignored.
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
        /// The setter changes only this listener's own flag and does not refresh
        /// groupsAllowInteraction here or on listeners below it.
        /// </summary>
        public bool Interactable
        {
            get { return interactable; }
            set { interactable = value; }
        }

        /// <summary>
        /// Cached result of the ancestor walk; it starts true, so a listener whose parent never
        /// changes is governed by its own flag alone.
        /// </summary>
        private bool groupsAllowInteraction = true;
        private readonly List<Collider2DEventListener> eventListenerCache = new List<Collider2DEventListener>();

        /// <summary>
        /// Unity calls this when the parent changes, and the result stays cached until the next
        /// change. The walk includes this transform, and the break leaves only the inner loop, so
        /// climbing continues to the root. Example: self on, parent off, grandparent on gives
        /// false.
        /// </summary>
        private void OnTransformParentChanged()
        {
            bool shouldBeActive = true;
            Transform t = transform;
            while (t != null)
            {
                t.GetComponents<Collider2DEventListener>(eventListenerCache);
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
        /// Both flags must be true; every message handler below checks this before calling its
        /// delegate.
        /// </summary>
        public bool IsInteractable()
        {
            return groupsAllowInteraction && interactable;
        }
        
        void OnCollisionEnter2D(Collision2D collision)
        {
            if(IsInteractable() && onCollisionEnter != null)
                onCollisionEnter(collision);
        }

        void OnCollisionStay2D(Collision2D collision)
        {
            if (IsInteractable() && onCollisionStay != null)
                onCollisionStay(collision);
        }

        void OnCollisionExit2D(Collision2D collision)
        {
            if (IsInteractable() && onCollisionExit != null)
                onCollisionExit(collision);
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (IsInteractable() && onTriggerEnter != null)
                onTriggerEnter(other);
        }
        
        void OnTriggerStay2D(Collider2D other)
        {
            if (IsInteractable() && onTriggerStay != null)
                onTriggerStay(other);
        }

        void OnTriggerExit2D(Collider2D other)
        {
            if (IsInteractable() && onTriggerExit != null)
                onTriggerExit(other);
        }

        /// <summary>
        /// Returns the first listener already on go and adds one only when none exists, so repeated
        /// calls share one instance.
        /// </summary>
        public static Collider2DEventListener Get(GameObject go)
        {
            Collider2DEventListener listener = go.GetComponent<Collider2DEventListener>();
            if (listener == null) listener = go.AddComponent<Collider2DEventListener>();
            return listener;
        }

        /// <summary>
        /// Drops every handler so a reused instance does not call into its previous owner's code.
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

        public delegate void ColliderDelegate(Collider2D otherCollider);
        public delegate void CollisionDelegate(Collision2D collision);
    }
}
