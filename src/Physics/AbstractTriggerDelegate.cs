/*
 * Base of the trigger delegates: raises C# events for trigger enter, exit and stay, only for
 * colliders that pass the same layer-or-tag filter as CollisionDelegate. The subclasses receive
 * Unity's messages and route them through PerformTriggerAction.
 */
using System;
using elbeRo.Attributes;
using elbeRo.General;
using elbeRo.Utilities;
using UnityEngine;

namespace elbeRo.Physics
{
    public abstract class AbstractTriggerDelegate<T> : CachedMonoBehaviour where T : Component
    {
        public delegate void TriggerDel(T other);

        public event TriggerDel TriggerEnter;
        public event TriggerDel TriggerExit;
        public event TriggerDel TriggerStay;

        [SerializeField, Tag]
        public string targetTag = string.Empty;

        /// <summary>
        /// A mask value of 0 turns the layer test off and an empty tag turns the tag test off;
        /// passing either test is enough.
        /// </summary>
        [SerializeField]
        public LayerMask targetLayerMask = -1;

        /// <summary>
        /// Drops messages whose other collider is itself a trigger.
        /// </summary>
        [SerializeField]
        protected bool ignoreTrigger = false;

        protected void Enter(T other)
        {
            if (TriggerEnter != null) TriggerEnter(other);
        }

        protected void Exit(T other)
        {
            if (TriggerExit != null) TriggerExit(other);
        }

        protected void Stay(T other)
        {
            if (TriggerStay != null) TriggerStay(other);
        }

        protected virtual void PerformTriggerAction(T other, Action<T> action)
        {
            if ((targetLayerMask.value != 0 && LayerMaskUtility.ContainsLayer(targetLayerMask, other.gameObject.layer)) ||
                (!string.IsNullOrEmpty(targetTag) && other.CompareTag(targetTag)))
            {
                action(other);
            }
        }
    }
}
