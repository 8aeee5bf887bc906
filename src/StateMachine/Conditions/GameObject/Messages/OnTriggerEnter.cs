/*
 * Latches whether a 3D trigger-enter event reached the target GameObject during the current state.
 * Entry clears the flag and subscribes through ColliderEventListener.Get. Exit unsubscribes, and
 * Validate reports the flag.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerEnter")]
    public sealed class OnTriggerEnter : AbstractGameObjectCondition
    {
        private bool isTriggerEntered;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Cleared before subscribing, so only trigger entries that happen during this state
            // visit count.
            isTriggerEntered = false;

            if (GameObject)
                ColliderEventListener.Get(GameObject).onTriggerEnter += HandleTriggerEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                ColliderEventListener.Get(GameObject).onTriggerEnter -= HandleTriggerEvent;

            base.OnStateExit();
        }

        public override bool Validate()
        {
            return isTriggerEntered;
        }

        private void HandleTriggerEvent(UnityEngine.Collider otherCollider)
        {
            isTriggerEntered = true;
        }
    }
}
